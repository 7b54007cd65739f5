/*
 * Builds a printable line-stop report for the LineStopID given in the query string. Page_Load
 * fetches a tracking table and a basic-info table through LineStopReportBLL and keeps the tracking
 * table in session. On every request where tracking rows exist, it loads LineStopMainReport.rpt
 * and binds the tracking table as the report's data. It then fills the report's named parameters
 * from the first tracking row and the first basic-info row. Only the first request also binds the
 * viewer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataAccess;
using BusinessLogic.ReportCenter;
using DataAccess.ReportCenter.ReportCenterDALTableAdapters;
using DataAccess.ReportCenter;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace LS.ReportCenter
{
    public partial class LineStopDetailsReport1 : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both tables are fetched on every request, postbacks included, using the raw
            // LineStopID string. The lookups come before the IsPostBack check so that both
            // branches below can use them.
            LineStopReportBLL linestopbll = new LineStopReportBLL();
            ReportCenterDAL.StopInfoDetailMainReportDataTable mainstop = linestopbll.GetBasicInfoMainReportTableByID(Request.QueryString["LineStopID"]);
            ReportCenterDAL.TrackMainReportDataTable maintrack = linestopbll.GetTrackMainReportTableByID(Request.QueryString["LineStopID"]);
            // SetDataSource below reads the table back from this session key rather than from
            // maintrack, so this assignment must run first. Each request overwrites the key with
            // the freshly fetched table.
            Session["tempTrackMainTable"] = maintrack;
            // Both branches do the same report setup; they differ only in that the first request
            // also binds CrystalReportViewer1.
            if (!Page.IsPostBack)
            {
                // With no tracking rows nothing is loaded and the viewer gets no report; this
                // check also guards the maintrack[0] reads below.
                if (maintrack.Count != 0)
                {
                    // Load must come before SetDataSource and the parameter values, since both act
                    // on the loaded report. MapPath resolves the file name relative to the current
                    // request's folder.
                    CrystalReportSource1.ReportDocument.Load(MapPath("LineStopMainReport.rpt"));
                    CrystalReportSource1.ReportDocument.SetDataSource(Session["tempTrackMainTable"]);
                    CrystalReportSource1.DataBind();
                    // A passed tracking ("True") gets the first label; any other value gets the second.
                    if (maintrack[0]["IsAgree"].ToString() == "True")
                    {
                        CrystalReportSource1.ReportDocument.ParameterFields["IsAgree"].CurrentValues.AddValue("通过");
                    }
                    else
                    {
                        CrystalReportSource1.ReportDocument.ParameterFields["IsAgree"].CurrentValues.AddValue("不通过");
                    }
                    // Each name passed to ParameterFields has to match a parameter defined in
                    // LineStopMainReport.rpt. Each value is taken as a string from the first
                    // basic-info row, and a column holding DBNull becomes an empty string through
                    // ToString.
                    CrystalReportSource1.ReportDocument.ParameterFields["LineStopID"].CurrentValues.AddValue(mainstop[0]["LineStopID"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["LineStopTime"].CurrentValues.AddValue(mainstop[0]["LineStopTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["LineName"].CurrentValues.AddValue(mainstop[0]["LineName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["LineStartTime"].CurrentValues.AddValue(mainstop[0]["LineStartTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["ProductTypeName"].CurrentValues.AddValue(mainstop[0]["ProductTypeName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["StopTime"].CurrentValues.AddValue(mainstop[0]["StopTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["DeptName"].CurrentValues.AddValue(mainstop[0]["DeptName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["RoundUser"].CurrentValues.AddValue(mainstop[0]["RoundUser"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["RoundContent"].CurrentValues.AddValue(mainstop[0]["RoundContent"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["Filler"].CurrentValues.AddValue(mainstop[0]["Filler"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["ProductName"].CurrentValues.AddValue(mainstop[0]["ProductName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["RoundTime"].CurrentValues.AddValue(mainstop[0]["RoundTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["FillLineStopDetailsInfoTime"].CurrentValues.AddValue(mainstop[0]["FillLineStopDetailsInfoTime"].ToString());
                    // Only the first request binds the viewer; the postback branch sets up the
                    // same report without this call.
                    CrystalReportViewer1.DataBind();
                }

            }
            else
            {
                // Postbacks repeat the setup step for step: the report is loaded again, bound to
                // the session table and given the same parameter values. A postback raised by the
                // viewer therefore still finds a complete report.
                if (maintrack.Count != 0)
                {
                    CrystalReportSource1.ReportDocument.Load(MapPath("LineStopMainReport.rpt"));
                    CrystalReportSource1.ReportDocument.SetDataSource(Session["tempTrackMainTable"]);
                    CrystalReportSource1.DataBind();
                    // The check compares the column's string form. A true bit gives "True", while
                    // false or DBNull (an empty string) selects the second label.
                    if (maintrack[0]["IsAgree"].ToString() == "True")
                    {
                        CrystalReportSource1.ReportDocument.ParameterFields["IsAgree"].CurrentValues.AddValue("通过");
                    }
                    else
                    {
                        CrystalReportSource1.ReportDocument.ParameterFields["IsAgree"].CurrentValues.AddValue("不通过");
                    }
                    CrystalReportSource1.ReportDocument.ParameterFields["LineStopID"].CurrentValues.AddValue(mainstop[0]["LineStopID"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["LineStopTime"].CurrentValues.AddValue(mainstop[0]["LineStopTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["LineName"].CurrentValues.AddValue(mainstop[0]["LineName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["LineStartTime"].CurrentValues.AddValue(mainstop[0]["LineStartTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["ProductTypeName"].CurrentValues.AddValue(mainstop[0]["ProductTypeName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["StopTime"].CurrentValues.AddValue(mainstop[0]["StopTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["DeptName"].CurrentValues.AddValue(mainstop[0]["DeptName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["RoundUser"].CurrentValues.AddValue(mainstop[0]["RoundUser"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["RoundContent"].CurrentValues.AddValue(mainstop[0]["RoundContent"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["Filler"].CurrentValues.AddValue(mainstop[0]["Filler"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["ProductName"].CurrentValues.AddValue(mainstop[0]["ProductName"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["RoundTime"].CurrentValues.AddValue(mainstop[0]["RoundTime"].ToString());
                    CrystalReportSource1.ReportDocument.ParameterFields["FillLineStopDetailsInfoTime"].CurrentValues.AddValue(mainstop[0]["FillLineStopDetailsInfoTime"].ToString());
                }
            }
            
        }
    }
}

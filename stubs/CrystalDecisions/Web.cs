// Stand-in for the Crystal Reports web controls (CrystalDecisions.Web): the report source holds one
// ReportDocument; the viewer shows that document's parameter values and data rows as a plain HTML table.
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Web
{
    public class CrystalReportSource : Control
    {
        private ReportDocument reportDocument;

        [Browsable(false)]
        public ReportDocument ReportDocument
        {
            get { return reportDocument ?? (reportDocument = new ReportDocument()); }
        }
    }

    public class CrystalReportViewer : WebControl
    {
        public CrystalReportViewer() : base(HtmlTextWriterTag.Div)
        {
        }

        public string ReportSourceID { get; set; }

        /// <summary>
        /// This stub only writes the report's parameter values and its DataTable rows as two plain
        /// HTML tables, and writes nothing when no file name is set; the real Crystal Reports
        /// viewer renders the formatted report itself.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            CrystalReportSource source = string.IsNullOrEmpty(ReportSourceID) ? null : NamingContainer.FindControl(ReportSourceID) as CrystalReportSource;
            ReportDocument report = source == null ? null : source.ReportDocument;
            if (report == null || report.FileName == null)
            {
                return;
            }
            writer.Write("<table class=\"report-parameters\">");
            foreach (ParameterField field in report.ParameterFields)
            {
                writer.Write("<tr><th>" + HttpUtility.HtmlEncode(field.Name) + "</th><td>");
                writer.Write(HttpUtility.HtmlEncode(string.Join(", ", field.CurrentValues)));
                writer.Write("</td></tr>");
            }
            writer.Write("</table>");
            DataTable table = report.DataSource as DataTable;
            if (table == null)
            {
                return;
            }
            writer.Write("<table class=\"report-data\"><tr>");
            foreach (DataColumn column in table.Columns)
            {
                writer.Write("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
            }
            writer.Write("</tr>");
            foreach (DataRow row in table.Rows)
            {
                writer.Write("<tr>");
                foreach (object value in row.ItemArray)
                {
                    writer.Write("<td>" + HttpUtility.HtmlEncode(value.ToString()) + "</td>");
                }
                writer.Write("</tr>");
            }
            writer.Write("</table>");
        }
    }
}

/*
 * Code-behind for a report query page over line stop analysis and prevention records. A query
 * click rebinds the result grid. The query source's Selecting handler turns the three dropdowns,
 * the two stop time boxes and the track effect radio list into one parameter object, passed as
 * "Parameter". Selecting a grid row copies its cells into the detail text boxes. It also fetches
 * finish dates and memos by the ID in cell 8. Three Selected handlers write the schema of each
 * returned table to a fixed file path.
 */
namespace LS.ReportCenter
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using Resources;
    using BusinessLogic.ReportCenter;
    using CleverSoft.Web.Util;
    using CrystalDecisions.Web;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    
    public class AnalysisPrevent : System.Web.UI.Page
    {
        protected Label lblProductManager;
        protected Label lblQuery;
        protected UpdatePanel UpdatePanel1;
        protected Label lblStopReason;
        protected DropDownList ddlStopReason;
        protected Label lblAnalysisType;
        protected DropDownList ddlAnalysisType;
        protected Label lblPreventType;
        protected DropDownList ddlPreventType;
        protected Label lblLineStopTime;
        protected Label lblFrom;
        protected TextBox txtLineStopTimeFrom;
        protected ImageButton imgStopTimeFrom;
        protected Label lblTo;
        protected TextBox txtLineStopTimeTo;
        protected ImageButton imgStopTimeTo;
        protected Label lblTrack;
        protected RadioButtonList rblTrackEffect;
        protected Button btnQuerry;
        protected CompareValidator cvLineStopTime;
        protected RegularExpressionValidator revLineStopTimeFrom;
        protected RegularExpressionValidator revLineStopTimeTo;
        protected Utility.SmartGridView sgvGetAnalysisPrvent;
        protected Utility.DataTableSource dtsGetPreventCategory;
        protected Utility.DataTableSource dtsGetStopReason;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected Utility.DataTableSource dtsGetAnalysisCategory;
        protected Utility.DataTableSource dtsGetQuerryResult;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender3;
        protected AjaxControlToolkit.ValidatorCalloutExtender vceLineStopTime;
        protected AjaxControlToolkit.ValidatorCalloutExtender vceLineStopTimeTo;
        protected AjaxControlToolkit.ValidatorCalloutExtender vceLineStopTimeFrom;
        protected Label lblFunction;
        protected UpdatePanel UpdatePanel2;
        protected Panel DetailsViewPanl;
        protected Label lblLineStopID;
        protected TextBox txtLineStopID;
        protected Label lblTrackID;
        protected TextBox txtTrackID;
        protected Label lblTrackContent;
        protected TextBox txtTrackContent;
        protected Label lblStopReasonName;
        protected TextBox txtStopReasonName;
        protected Label lblAnalysisContent;
        protected TextBox txtAnalysisContent;
        protected Label lblAnalysisHistoryVersion;
        protected TextBox txtAnalysisHistoryVersion;
        protected Label lblAnalysis;
        protected TextBox txtAnalysisCategory;
        protected Label lblAnalysisUser;
        protected TextBox txtAnalysisUser;
        protected Label lblPreventContent;
        protected TextBox txtPreventContent;
        protected Label lblPreventHistroyVersion;
        protected TextBox txtPreventHistroyVersion;
        protected Label lblPreventCategory;
        protected TextBox txtPreventCategory;
        protected Label lblPreventUser;
        protected TextBox txtPreventUser;
        protected TextBox txtExpected;
        protected TextBox txtActualDate;
        protected TextBox txtFillTime;
        protected TextBox txtMemo;
        protected TextBox txtHistoryMemo;
        protected Label lblIsAgree;
        protected TextBox txtIsAgree;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            // Rebinding makes the grid's data source select again, so the current filter values
            // are read at this point.
            sgvGetAnalysisPrvent.DataBind();//首页数据显示
            sgvGetAnalysisPrvent.Visible = true;
        }

        protected void dtsGetQueryResult_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            AnalysisPreventParameterBll obAnalysisPreventParameterBLL = default(AnalysisPreventParameterBll);
            DateTime date;
            e.Cancel = false;
            // The parameter object is built only on postbacks, so on the first request no
            // "Parameter" input is set here.
            if (Page.IsPostBack)
            {
                // A dropdown value of "0" means no filter and maps to null. Any other choice sends
                // the item's trimmed display text, not its value. The next two dropdowns follow
                // the same rule.
                if (ddlStopReason.SelectedValue=="0")//停线原因名称
                {
                    obAnalysisPreventParameterBLL.stopReasonName = null;
                }
                else
                {
                    obAnalysisPreventParameterBLL.stopReasonName = ddlStopReason.SelectedItem.Text.Trim();
                }

                if (ddlAnalysisType.SelectedValue == "0")//原因分析方法
                {
                    obAnalysisPreventParameterBLL.analysisTypeName = null;
                }
                else
                {
                    obAnalysisPreventParameterBLL.analysisTypeName = ddlAnalysisType.SelectedItem.Text.Trim();
                }

                if (ddlPreventType.SelectedValue == "0")//预防种类分类
                {
                    obAnalysisPreventParameterBLL.preventCategoryName = null;
                }
                else
                {
                    obAnalysisPreventParameterBLL.preventCategoryName = ddlPreventType.SelectedItem.Text.Trim();
                }

                // An empty box leaves that end of the range open as null. Otherwise the text is
                // parsed with DateTime.TryParse under the server's current culture, and text that
                // does not parse throws rather than being ignored.
                if (txtLineStopTimeFrom.Text == "")//停线时间起始
                {
                    obAnalysisPreventParameterBLL.lineStopTimeFrom = null;
                }
                else
                {
                    obAnalysisPreventParameterBLL.lineStopTimeFrom = DateTime.TryParse(txtLineStopTimeFrom.Text, out date) ? date : throw new Exception("Enter a date as yyyy-MM-dd.");
                }

                if (txtLineStopTimeTo.Text == "")//停线时间结束
                {
                    obAnalysisPreventParameterBLL.lineStopTimeTo = null;
                }
                else
                {
                    obAnalysisPreventParameterBLL.lineStopTimeTo = DateTime.TryParse(txtLineStopTimeTo.Text, out date) ? date : throw new Exception("Enter a date as yyyy-MM-dd.");
                }

                // Track effect maps to two flags. "2" gives isAgree true and mark 0. "1" gives
                // isAgree false and mark 1. Any other value, including no selection, gives isAgree
                // true and mark 1.
                if (rblTrackEffect.SelectedValue == "2")//跟踪效果
                {
                    obAnalysisPreventParameterBLL.isAgree = true;
                    obAnalysisPreventParameterBLL.mark = 0;
                }

                else if (rblTrackEffect.SelectedValue == "1")
                {
                    obAnalysisPreventParameterBLL.isAgree = false;
                    obAnalysisPreventParameterBLL.mark = 1;
                }
                else{
                    obAnalysisPreventParameterBLL.isAgree = true ;
                    obAnalysisPreventParameterBLL.mark = 1;
                }

                // The object reaches the select method as its "Parameter" argument, so that
                // method's parameter must carry this name.
                e.InputParameters["Parameter"] = obAnalysisPreventParameterBLL;
            }
        } 
        
        	  
        /// <summary> 选择一行信息 </summary>
        protected void sgvGetAnalysisPrvent_SelectedIndexChanged(object sender, EventArgs e)
        {
            AnalysisPreventQueryBLL obAnalysisPreventQueryBLL;
            DataAccess.ReportCenter.ReportCenterDAL.L_FinishedDateDataTable dt;

            // SelectedIndex -1 means no row is selected, so the else branch hides the details
            // panel instead.
            if (sgvGetAnalysisPrvent.SelectedIndex != -1)
            {
                DetailsViewPanl.Visible = true;
                // Update makes this update panel re-render in the partial postback, so the change
                // in the panel's visibility reaches the browser.
                UpdatePanel2.Update();

                // A GridView renders an empty bound cell as "&nbsp;", so that text becomes an
                // empty box. Every cell copy below follows the same pattern.
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[0].Text != "&nbsp;")
                {
                    txtLineStopID.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[0].Text;
                }
                else
                {
                    txtLineStopID.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[1].Text != "&nbsp;")
                {
                    txtTrackID.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[1].Text ;
                }
                else
                {
                    txtTrackID.Text ="";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[2].Text != "&nbsp;")
                {
                    txtTrackContent.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[2].Text ;
                }
                else
                {
                    txtTrackContent.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[4].Text != "&nbsp;")
                {
                    txtAnalysisContent.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[4].Text ;
                }
                else
                {
                    txtAnalysisContent.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[5].Text != "&nbsp;")
                {
                    txtAnalysisHistoryVersion.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[5].Text ;
                }
                else
                {
                    txtAnalysisHistoryVersion.Text = "";
                }
                // Cell indexes must match the grid's column order. The analysis user comes from
                // cell 15 and the prevent user from cell 14, and cells 3, 11 and 13 are never
                // read.
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[15].Text != "&nbsp;")
                {
                    txtAnalysisUser.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[15].Text ;
                }
                else
                {
                    txtAnalysisUser.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[7].Text != "&nbsp;")
                {
                    txtAnalysisCategory.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[7].Text;
                }
                else
                {
                    txtAnalysisCategory.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[9].Text != "&nbsp;")
                {
                    txtPreventContent.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[9].Text ;
                }
                else
                {
                    txtPreventContent.Text ="";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[10].Text != "&nbsp;")
                {
                    txtPreventHistroyVersion.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[10].Text ;
                }
                else
                {
                    txtPreventHistroyVersion.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[14].Text != "&nbsp;")
                {
                    txtPreventUser.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[14].Text ;
                }
                else
                {
                    txtPreventUser.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[12].Text != "&nbsp;")
                {
                    txtPreventCategory.Text =sgvGetAnalysisPrvent.SelectedRow.Cells[12].Text ;
                }
                else
                {
                    txtPreventCategory.Text = "";
                }
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[6].Text != "&nbsp;")
                {
                    txtStopReasonName.Text = sgvGetAnalysisPrvent.SelectedRow.Cells[6].Text ;
                }
                else
                {
                    txtStopReasonName.Text ="";
                }
                // Cell 8 holds the ID used to look up finish details. It goes through
                // Convert.ToInt32, so it must be integer text, and the lookup runs only when the
                // cell is filled.
                if (sgvGetAnalysisPrvent.SelectedRow.Cells[8].Text != null && sgvGetAnalysisPrvent.SelectedRow.Cells[8].Text != "" && sgvGetAnalysisPrvent.SelectedRow.Cells[8].Text != "&nbsp;")
                {
                    obAnalysisPreventQueryBLL = new AnalysisPreventQueryBLL();
                    dt = obAnalysisPreventQueryBLL.GetFinishedDateByPreventID(Convert.ToInt32(sgvGetAnalysisPrvent.SelectedRow.Cells[8].Text));
       
                    // Only the first returned row is read, by column position: 0 expected date, 1
                    // actual date, 2 memo, 3 history memo, 5 fill time; column 4 is skipped. A
                    // database null turns into an empty string through ToString, so it takes the
                    // empty branch.
                    if (dt.Rows[0][1].ToString() != null && dt.Rows[0][1].ToString() != "")
                    {
                        txtActualDate.Text = dt.Rows[0][1].ToString();
                    }
                    else
                    {
                        txtActualDate.Text ="";
                    }

                    if (dt.Rows[0][0].ToString() != null && dt.Rows[0][0].ToString() != "")
                    {
                        txtExpected.Text = dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        txtExpected.Text ="";
                    }

                    if (dt.Rows[0][2].ToString() != null && dt.Rows[0][2].ToString() != "")
                    {
                        txtMemo.Text = dt.Rows[0][2].ToString();
                  }
                  else
                  {
                      txtMemo.Text = "";
                  }

                    if (dt.Rows[0][3].ToString() != null && dt.Rows[0][3].ToString() != "")
                    {
                        txtHistoryMemo.Text = dt.Rows[0][3].ToString();
                    }
                    else
                    {
                        txtHistoryMemo.Text = "";
                    }


                    if (dt.Rows[0][5].ToString() != null && dt.Rows[0][5].ToString() != "")
                    {
                       txtFillTime.Text = dt.Rows[0][5].ToString() ;
                    }
                    else
                   {
                       txtFillTime.Text = "";
                   }
                }

                // IsAgree is read from the selected row's data keys, so the grid's DataKeyNames
                // must include it. A boolean true prints as "True" and shows the pass text; any
                // other value shows the fail text.
                if (sgvGetAnalysisPrvent.SelectedDataKey["IsAgree"].ToString() == "True")
                {
                    txtIsAgree.Text = "通过";
                }
                else
                {
                    txtIsAgree.Text = "不通过";
                }
            
        }
            else
            {
            DetailsViewPanl.Visible = false;
            UpdatePanel2.Update();
            }
        }

        protected void sgvGetAnalysisPrvent_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            e.Cancel = false;
        }

        protected void sgvGetAnalysisPrvent_PageIndexChanged(object sender, EventArgs e)
        {
            // A new page reuses the same row indexes, so the selection is cleared to stop the old
            // index from picking a different record.
            sgvGetAnalysisPrvent.SelectedIndex = -1;
        }

        protected void DataTableSource1_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {         
            // The select result is cast to DataTable. Only its schema, with no rows, is written,
            // and each select overwrites the file at this fixed path.
            System.Data.DataTable mainReportTable = (System.Data.DataTable)e.ReturnValue;
            mainReportTable.WriteXmlSchema(@"d:\TrackMainReport.xml");
        }

        protected void DataTableSource2_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // Same as above for this source's table, at its own fixed path.
            System.Data.DataTable analysisSubReport = (System.Data.DataTable)e.ReturnValue;
            analysisSubReport.WriteXmlSchema(@"d:\AnalysisSubReport.xml");
        }

        protected void DataTableSource3_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // Same again for the third source's table.
            System.Data.DataTable preventSubTable = (System.Data.DataTable)e.ReturnValue;
            preventSubTable.WriteXmlSchema(@"d:\PreventSubReport.xml");
        }
    }
}

/*
 * Builds a filterable line-stop detail report: the drop-downs and text boxes become a
 * LineStopDetailParameter each time the grid's data source selects, and the grid shows the rows it
 * returns. The query button rebinds the grid. The statistics button runs the same query, hides the
 * grid and shows how many distinct values the first column of the result holds. That count depends
 * on call order: rebinding the grid fires the Selecting handler, which fills tempTable and
 * rowNumStatic before the counting loop reads them. Several handlers toggle visibility or fill
 * placeholder values so the Selecting handler finds each filter either empty or parseable.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogic;
using BusinessLogic.ReportCenter;
using DataAccess.ReportCenter;
using Utility;
using Resources;
namespace LS.ReportCenter
{
    public partial class LineStopDetailsReport : System.Web.UI.Page
    {
        /// <summary>
        /// The row count of this request's query, kept per page instance.
        /// </summary>
        public int rowNumStatic;
        LineStopReportBLL lineStopReportBLL = new LineStopReportBLL();
        /// <summary>
        /// Result of the last query run in the Selecting handler and read by the statistics count;
        /// it is filled only during a postback that rebinds the grid in this same request.
        /// </summary>
        private ReportCenterDAL.LineStopEventDataTable tempTable;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #region Sender 事件
        /// <summary>
        /// Shows the supplier box only for the two supplier-related reasons; any other reason hides
        /// it and clears its text, so an old supplier name no longer narrows the query in the
        /// Selecting handler.
        /// </summary>
        protected void ddlStopReason_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlStopReason.SelectedItem.Text == "Supplier Quality" ||
                ddlStopReason.SelectedItem.Text == "Supplier Delivery")
            {
                lblSupplierName.Visible = true;
                txtSupplierName.Visible = true;
            }
            else
            {
                txtSupplierName.Visible = false;
                txtSupplierName.Text = "";
                lblSupplierName.Visible = false;
            }
        }

        /// <summary>
        /// 点击统计按钮，根据停线统计设置script
        /// </summary>
        protected void btnStatistics_Click(object sender, EventArgs e)
        {
            // Rebinding through the query handler makes the data source fire its Selecting event,
            // which fills tempTable and rowNumStatic; the loop below reads both, so this call must
            // come first.
            btnQuery_Click(sender, e);
            sgvLineStopDetailList.Visible = false;
            txtLineStopCount.Visible = true;
            lblLineStopCount.Visible = true;
            UpdatePanel4.Update();
            UpdatePanel6.Update();
            int result = 0;
            // Counts distinct first-column values: a row is counted only if no earlier row has the
            // same value. Example: first-column values A, B, A count row 0 and row 1 but not row
            // 2, which matches row 0, so the result is 2.
            for (int i = 0; i < rowNumStatic; i++)
            {
                bool isFind = true;
                for (int j = 0; j < i; j++)
                {
                    if (tempTable.Rows[i][0].ToString() == tempTable.Rows[j][0].ToString())
                    {
                        isFind = false;
                        break;
                    }
                }
                if (isFind == true)
                {
                    result++;
                }
            }
            txtLineStopCount.Text = result.ToString();
        }
        /// <summary>
        /// 点击查询按钮，根据查询条件设置script
        /// </summary>
        protected void btnQuery_Click(object sender, EventArgs e)
        {
            // Hides any count left by an earlier statistics click, then rebinds the grid; DataBind
            // runs the Selecting handler with the current filters.
            lblLineStopCount.Visible = false;
            txtLineStopCount.Visible = false;
            UpdatePanel6.Update();
            sgvLineStopDetailList.Visible = true;
            sgvLineStopDetailList.DataBind();
            UpdatePanel4.Update();
        }
        #region Linq 参数绑定
        /// <summary>
        /// Linq选择操作事件，根据查询填入查询参数
        /// </summary>
        protected void dtsLineStopDetailsReport_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            // On the first request the select arguments are left untouched and no rows are stored
            // for counting; filters are read only on postbacks.
            if (Page.IsPostBack)
            {
                DateTime date;
                LineStopDetailParameter Parameter=new LineStopDetailParameter();
                if (!String.IsNullOrEmpty(txtSupplierName.Text))
                {
                    //供应商名称转换为ID
                    LS.Maintenance.AutoComplete autoComplete = new LS.Maintenance.AutoComplete();
                    // The typed supplier name is turned into an ID through
                    // LS.Maintenance.AutoComplete; an empty box leaves supplierID unset.
                    Parameter.supplierID = autoComplete.getSupplierIDByName(txtSupplierName.Text);
                }
                if (!String.IsNullOrEmpty(txtLineStopTime.Text))
                {
                    // A date the server culture cannot parse ends the request with the format
                    // message; it is not silently dropped from the filter.
                    Parameter.lineStopTimeFrom = DateTime.TryParse(txtLineStopTime.Text, out date) ? date : throw new Exception("Enter a date as yyyy-MM-dd.");
                }
                if (!String.IsNullOrEmpty(txtLineStopTimeTo.Text))
                {
                    Parameter.lineStopTimeTo = DateTime.TryParse(txtLineStopTimeTo.Text, out date) ? date : throw new Exception("Enter a date as yyyy-MM-dd.");
                }
                // "Please Select" is the placeholder item in each list and means no filter, which
                // is sent as null.
                if (ddlLineName.SelectedItem.Text == "Please Select")
                {
                    Parameter.lineName = null;
                }
                else
                {
                    Parameter.lineName = ddlLineName.SelectedItem.Text;
                }
                if (ddlProductType.SelectedItem.Text == "Please Select")
                {
                    Parameter.productCategory = null;
                }
                else
                {
                    Parameter.productCategory = ddlProductType.SelectedItem.Text;
                }
                // SelectedItem is null when the product list holds no items, and that case is also
                // treated as no product filter.
                if (ddlProductName.SelectedItem == null || ddlProductName.SelectedItem.Text == "Please Select")
                {
                    Parameter.productName = null;
                }
                else
                {
                    Parameter.productName = ddlProductName.SelectedItem.Text;
                }
                if (ddlStopReason.SelectedItem.Text == "Please Select")
                {
                    Parameter.stopReasonName = null;
                }
                else
                {
                    Parameter.stopReasonName = ddlStopReason.SelectedItem.Text;
                }
                // The operator is coded as 1 to 5 for >, >=, ==, <, <=, and mark1 0 with roundTime
                // 0 means no round-time filter. Example: ">=" with text "15" gives roundTime 15
                // and mark1 2. Non-numeric text makes Convert.ToInt32 throw.
                if (!String.IsNullOrEmpty(txtRoundTime.Text) && ddlRoundTime.SelectedItem.Text != "Please Select")
                {
                    Parameter.roundTime = Convert.ToInt32(txtRoundTime.Text);
                    if (ddlRoundTime.SelectedItem.Text == ">")
                    {
                        Parameter.mark1 = 1;
                    }
                    if (ddlRoundTime.SelectedItem.Text == ">=")
                    {
                        Parameter.mark1 = 2;
                    }
                    if (ddlRoundTime.SelectedItem.Text == "==")
                    {
                        Parameter.mark1 = 3;
                    }
                    if (ddlRoundTime.SelectedItem.Text == "<")
                    {
                        Parameter.mark1 = 4;
                    }
                    if (ddlRoundTime.SelectedItem.Text == "<=")
                    {
                        Parameter.mark1 = 5;
                    }
                }
                else
                {
                    Parameter.mark1 = 0;
                    Parameter.roundTime = 0;
                }
                // Same coding as the round-time filter, stored in mark2 and stopTime; "<" with
                // "30" gives stopTime 30 and mark2 4.
                if (!String.IsNullOrEmpty(txtStopTime.Text) && ddlStopTime.SelectedItem.Text != "Please Select")
                {
                    Parameter.stopTime = Convert.ToInt32(txtStopTime.Text);
                    if (ddlStopTime.SelectedItem.Text == ">")
                    {
                        Parameter.mark2 = 1;
                    }
                    if (ddlStopTime.SelectedItem.Text == ">=")
                    {
                        Parameter.mark2 = 2;
                    }
                    if (ddlStopTime.SelectedItem.Text == "==")
                    {
                        Parameter.mark2 = 3;
                    }
                    if (ddlStopTime.SelectedItem.Text == "<")
                    {
                        Parameter.mark2 = 4;
                    }
                    if (ddlStopTime.SelectedItem.Text == "<=")
                    {
                        Parameter.mark2 = 5;
                    }
                }
                else
                {
                    Parameter.mark2 = 0;
                    Parameter.stopTime = 0;
                }
                // The grid's data source receives the parameter under the name "Parameter". The
                // same object is also queried directly so the statistics count has the rows, and
                // rowNumStatic holds that result's row count.
                e.InputParameters["Parameter"] = Parameter;
                tempTable = lineStopReportBLL.GetDetailsReportByPara(Parameter);//用作统计
                rowNumStatic = tempTable.Count;
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Refuses to export with no row selected; otherwise it opens the report page in a new window
        /// with the selected stop's LineStopID in the query string.
        /// </summary>
        protected void imgExport_Click(object sender, ImageClickEventArgs e)
        {
            // SelectedIndex is -1 when no grid row is selected.
            if (sgvLineStopDetailList.SelectedIndex == -1)
            {
                throw new Exception(LSResource.CLME0005);
            }
            else
            {
                String url;
                try
                {
                    // If the LineStopID key is missing or its value is null, this line throws, and
                    // the catch reports it with the same message as no selection.
                    url = "LineStopDetailsReport1.aspx?LineStopID=" + sgvLineStopDetailList.SelectedDataKey["LineStopID"].ToString();
                }
                catch (Exception)
                {
                    throw new Exception(LSResource.CLME0005);
                }
                // Opens the report in a new browser window by emitting a script block into the
                // response.
                RegisterClientScriptBlock("", "<script language='javascript'>window.open('" + url + "')</script>");
            }
        }

        #endregion
        #endregion

        protected void ddlProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the products of the previous type and restores the placeholder, which the
            // Selecting handler reads as no product filter, before rebinding the list.
            ddlProductName.Items.Clear();
            ddlProductName.Items.Add(new ListItem("Please Select"));
            ddlProductName.DataBind();
        }
        protected void sgvLineStopDetailList_PageIndexChanged(object sender, EventArgs e)
        {
            // Grid selection is an index within the current page, so it is cleared on paging;
            // otherwise a different stop on the new page would show as selected.
            sgvLineStopDetailList.SelectedIndex = -1;
        }
        protected void ddlRoundTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no operator, the number box is emptied and disabled. Choosing an operator
            // enables it and fills in 0 when it is empty, so the Selecting handler, which needs
            // both values, gets a number it can convert.
            if (ddlRoundTime.SelectedItem.Text == "Please Select")
            {
                txtRoundTime.Text = "";
                txtRoundTime.Enabled = false;
            }
            else
            {
                txtRoundTime.Enabled = true;
                if (txtRoundTime.Text == "")
                {
                    txtRoundTime.Text = "0";
                }
            }
        }
        protected void ddlStopTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same behaviour as the round-time pair, applied to the stop-time operator and box.
            if (ddlStopTime.SelectedItem.Text == "Please Select")
            {
                txtStopTime.Text = "";
                txtStopTime.Enabled = false;
            }
            else
            {
                txtStopTime.Enabled = true;
                if (txtStopTime.Text == "")
                {
                    txtStopTime.Text = "0";
                }
            }
        }
        protected void dtsLineStopDetailsReport_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {

        }

        protected void txtSupplierName_TextChanged(object sender, EventArgs e)
        {

        }
        

    }
}

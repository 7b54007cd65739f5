/*
 * Lets a user search stop reports, select one in a grid, view its details in a panel and edit only
 * its stop time. A search, or a successful update, rebinds the data source and grid and hides the
 * panel. Selecting a row fills the eight text boxes from the selected key and shows the panel.
 * oumBLL handles the display chores and dfBLL reads and writes report data. The current selection
 * lives in sgvReportTask.SelectedValue, which giveControlValue and resetBreakDownTimeValue
 * dereference, so each is called only after a null check on it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogic.DetailFill;

namespace LS.DetailFill
{
    public partial class BreakDownTimeManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }


        protected void imgSearch_Click(object sender, ImageClickEventArgs e)
        {
            oumBLL.BindDataTableSource(dtsDetailTaskList);
            oumBLL.BindSmartGridView(sgvReportTask);
            oumBLL.CleanLabelValue(lblMessage);
            // Clearing the selection and hiding the panel after a new search keeps the details
            // from a previous result on screen from lingering.
            oumBLL.SetSmartGridViewNotSelected(sgvReportTask);
            oumBLL.HidePanel(pnlReport);
        }

        protected void giveControlValue()
        {
            TextBox[] txtBoxs = { LineStopIDTextBox, LineNameTextBox, ProductNameTextBox, LineStopTimeTextBox, LineStartTimeTextBox, RoundTimeTextBox, DeptNameTextBox, StopTimeTextBox };
            oumBLL.GiveTextBoxsValue(txtBoxs, sgvReportTask.SelectedValue.ToString());
        }

        protected void cleanControlValue()
        {
            TextBox[] txtBoxs = { LineStopIDTextBox, LineNameTextBox, ProductNameTextBox, LineStopTimeTextBox, LineStartTimeTextBox, RoundTimeTextBox, DeptNameTextBox, StopTimeTextBox };
            oumBLL.CleanTextBoxsValue(txtBoxs);
        }

        protected void sgvReportTask_SelectedIndexChanged(object sender, EventArgs e)
        {
            oumBLL.CleanLabelValue(lblMessage);
            // Boxes are cleared before the null check so that deselecting leaves no values from
            // the previous row.
            cleanControlValue();
            if (sgvReportTask.SelectedValue == null)
            {
                oumBLL.HidePanel(pnlReport);
            }
            else
            {
                giveControlValue();
                oumBLL.ShowPanel(pnlReport);
            }
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            bool isSuccess = true;
            // Any exception from the update is caught and reported through lblMessage as a
            // failure. The grid is refreshed and the panel hidden only on success, so a failed
            // edit stays in the box.
            try
            {
                dfBLL.UpdateBreakDownTime(StopTimeTextBox.Text, LineStopIDTextBox.Text);
            }
            catch
            {
                isSuccess = false;
            }
            if (isSuccess)
            {
                oumBLL.BindDataTableSource(dtsDetailTaskList);
                oumBLL.BindSmartGridView(sgvReportTask);
                oumBLL.HidePanel(pnlReport);
            }
            oumBLL.GiveLabelValue(lblMessage, isSuccess);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            oumBLL.CleanLabelValue(lblMessage);
            // With no selection Cancel just empties the stop time; otherwise it reloads the stored
            // value.
            if (sgvReportTask.SelectedValue == null)
            {
                oumBLL.SetTextBoxValueEmpty(StopTimeTextBox);
            }
            else
            {
                resetBreakDownTimeValue();
            }
        }

        protected void resetBreakDownTimeValue()
        {
            DataAccess.DetailFill.DetailFillDAL.StopInfoDetailReportDataTable dt = dfBLL.GetReportByLineStopID(sgvReportTask.SelectedValue.ToString());
            // If the lookup returns zero rows or more than one, the box keeps whatever it holds.
            if (dt.Count == 1)
            {
                // A null stored stop time shows as an empty box.
                StopTimeTextBox.Text = dt[0].IsStopTimeNull() ? "" : dt[0].StopTime.ToString();
            }
        }

        protected void sgvReportTask_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Paging drops the selection and hides the panel, so the panel never shows a row from
            // another page.
            oumBLL.SetSmartGridViewNotSelected(sgvReportTask);
            oumBLL.HidePanel(pnlReport);
        }

        protected void dtsDetailTaskList_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (e.InputParameters["recentlyDay"] == null)
            {
                e.Cancel = false;
            }
        }

        private DetailFillBLL dfBLL = new DetailFillBLL();
        private OftenUsedMethodBLL oumBLL = new OftenUsedMethodBLL();
    }
}

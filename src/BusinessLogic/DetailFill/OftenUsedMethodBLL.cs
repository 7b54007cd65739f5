using System.Web.UI.WebControls;
using Utility;

namespace BusinessLogic.DetailFill
{
    /// <summary>
    /// Small control helpers shared by DetailFill, BreakDownTimeManager, TeamBuild and EffectTrack.
    /// </summary>
    public partial class OftenUsedMethodBLL
    {
        public void BindDataTableSource(DataTableSource dts)
        {
            dts.DataBind();
        }

        public void BindSmartGridView(SmartGridView sgv)
        {
            sgv.DataBind();
        }

        public void CleanLabelValue(Label lbl)
        {
            lbl.Text = "";
        }

        public void SetSmartGridViewNotSelected(SmartGridView sgv)
        {
            sgv.SelectedIndex = -1;
        }

        public void HidePanel(Panel p)
        {
            p.Visible = false;
        }

        public void ShowPanel(Panel p)
        {
            p.Visible = true;
        }

        /// <summary>
        /// Fills each box from the stop's report row: a box's ID is the column name + "TextBox".
        /// </summary>
        public void GiveTextBoxsValue(TextBox[] boxes, string lineStopID)
        {
            DataAccess.DetailFill.DetailFillDAL.StopInfoDetailReportDataTable report = new DetailFillBLL().GetReportByLineStopID(lineStopID);
            if (report.Count == 0)
            {
                return;
            }
            foreach (TextBox box in boxes)
            {
                box.Text = report[0][box.ID.Substring(0, box.ID.Length - "TextBox".Length)].ToString();
            }
        }

        public void CleanTextBoxsValue(TextBox[] boxes)
        {
            foreach (TextBox box in boxes)
            {
                box.Text = "";
            }
        }

        /// <summary>Shows that the operation succeeded or failed.</summary>
        public void GiveLabelValue(Label lbl, bool isSuccess)
        {
            lbl.Text = isSuccess ? Resources.LSResource.CLFW0003 : Resources.LSResource.CLFW0004;
        }

        public void SetTextBoxValueEmpty(TextBox t)
        {
            t.Text = "";
        }

        /// <summary>
        /// Shows the view-attachment button only while a stop is selected, wired to the page's
        /// View_Attachment() (CommAction.RegisterView), which reads the grid's client SelectedValue.
        /// </summary>
        public void SetViewAttachmentButton(Button btn, SmartGridView sgv)
        {
            btn.Visible = sgv.SelectedValue != null;
            btn.OnClientClick = "return View_Attachment();";
        }
    }
}

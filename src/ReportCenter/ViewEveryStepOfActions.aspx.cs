/*
 * Lets a user search line stops by filters and then view six action steps for one chosen stop. The
 * search button rebinds the result grid, whose data source Selecting handler copies the filters
 * into the shared ViewEveryStepOfActionsParameter field. Picking a grid row rebinds six form
 * views, and each form's Selecting handler writes the selected row's first cell into that same
 * field as lineStopId. The forms are hidden when the search runs again or the grid pages, and
 * shown again only when a row is selected. The grid and the first form replace the stored state
 * number 1 to 6 with a step name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogic;
using Resources;
namespace LS.ReportCenter
{
    public partial class ViewEveryStepOfActions : System.Web.UI.Page
    {
        /// <summary>
        /// Shared by every Selecting handler below. The grid search and each step form set its
        /// fields, so the values a form sends include whatever earlier handlers in the same request
        /// left there.
        /// </summary>
        ViewEveryStepOfActionsParameterBLL ViewEveryStepOfActionsParameter;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        #region Sender事件
        protected void ddlProductType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ddlProductName.Items.Clear();
            ddlProductName.Items.Add(new ListItem("Please Select"));
            ddlProductName.DataBind();
        }
        protected void ddlCurrentState_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking any state other than the first item sets the finished list to its second
            // item, which the query reads as not finished, so the two filters do not contradict
            // each other.
            if (ddlCurrentState.SelectedIndex != 0)
            {
                rblIsFinished.SelectedIndex = 1;
            }
        }

        protected void rblIsFinished_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The reverse rule: choosing the first finished item, which is read as finished,
            // resets the state list to its first item.
            if (rblIsFinished.SelectedIndex==0)
            {
                ddlCurrentState.SelectedIndex = 0;
            }
        }
        protected void ddlStopReason_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void imgbTimeFrom_Click(object sender, ImageClickEventArgs e)
        {

        }
        protected void btnQuerry_Click(object sender, EventArgs e)
        {

            // Rebinding fires dtsGetAllInfoByQueryParameter_Selecting with the current filters.
            // The step forms are hidden because they show a stop from the earlier result, and the
            // grid goes back to its first page.
            sgvGetAllInfoByParameter.DataBind();
            fvFirstStepsOfAction.Visible = false;
            fvFirthStepsOfAction.Visible = false;
            fvForthStepsOfAction.Visible = false;
            fvThirdStepsOfAction.Visible = false;
            fvSecondStepsOfAction.Visible = false;
            fvFirthStepsOfAction.Visible = false;
            fvSixStepsOfAction.Visible = false;

            sgvGetAllInfoByParameter.PageIndex = 0;
        }

        #region LinQ Selecting事件
        protected void dtsGetAllInfoByQueryParameter_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (Page.IsPostBack)
            {
                DateTime date;
                // The state is passed as the list position, not the item text; for example, the
                // third item gives currentState 2.
                ViewEveryStepOfActionsParameter.currentState = ddlCurrentState.SelectedIndex;
                // Radio position 0 means finished; any other position, including -1 when nothing
                // is selected, means not finished.
                if (rblIsFinished.SelectedIndex == 0)
                {
                    ViewEveryStepOfActionsParameter.isFinished = true;
                }
                else
                {
                    ViewEveryStepOfActionsParameter.isFinished = false;
                }
                // A date the server culture cannot parse is refused with the validators' message.
                if (!String.IsNullOrEmpty(txtLineStopTime.Text))
                {
                    ViewEveryStepOfActionsParameter.lineStopTimeFrom = DateTime.TryParse(txtLineStopTime.Text, out date) ? date : throw new Exception("Enter a date as yyyy-MM-dd.");
                }
                if (!String.IsNullOrEmpty(txtLineStopTimeTo.Text))
                {
                    ViewEveryStepOfActionsParameter.lineStopTimeTo = DateTime.TryParse(txtLineStopTimeTo.Text, out date) ? date : throw new Exception("Enter a date as yyyy-MM-dd.");
                }
                // The placeholder item means no filter and is sent as null, the same rule the
                // type, product and reason lists follow below.
                if (ddlLineName.SelectedItem.Text == "Please Select")
                {
                    ViewEveryStepOfActionsParameter.lineName = null;
                }
                else
                {
                    ViewEveryStepOfActionsParameter.lineName = ddlLineName.SelectedItem.Text;
                }
                if (ddlProductType.SelectedItem.Text == "Please Select")
                {
                    ViewEveryStepOfActionsParameter.productCategory = null;
                }
                else
                {
                    ViewEveryStepOfActionsParameter.productCategory = ddlProductType.SelectedItem.Text;
                }
                // SelectedItem is read directly here, so the product list needs at least one item,
                // such as the placeholder added when the product type changes.
                if (ddlProductName.SelectedItem.Text == "Please Select")
                {
                    ViewEveryStepOfActionsParameter.product = null;
                }
                else
                {
                    ViewEveryStepOfActionsParameter.product = ddlProductName.SelectedItem.Text;
                }
                if (ddlStopReason.SelectedItem.Text == "Please Select")
                {
                    ViewEveryStepOfActionsParameter.stopReasonName = null;
                }
                else
                {
                    ViewEveryStepOfActionsParameter.stopReasonName = ddlStopReason.SelectedItem.Text;
                }
                // A blank stop ID is sent as null, meaning no ID filter; otherwise the text is
                // passed exactly as typed.
                if (String.IsNullOrEmpty(txtLineStopId.Text))
                {
                    ViewEveryStepOfActionsParameter.lineStopId = null;
                }
                else
                {
                    ViewEveryStepOfActionsParameter.lineStopId = txtLineStopId.Text;
                }
                // The grid's data source receives the filled parameter under the name "aa".
                e.InputParameters["aa"] = ViewEveryStepOfActionsParameter;
                e.Cancel = false;
            }
        }
        protected void dtsFirstSteps_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (Page.IsPostBack)
            {
                // Cell 0 of the selected grid row holds the stop ID. It is trimmed and written
                // into the shared parameter, so this handler needs a selected row, which exists
                // when sgvGetAllInfoByParameter_SelectedIndexChanged binds the forms.
                ViewEveryStepOfActionsParameter.lineStopId = sgvGetAllInfoByParameter.SelectedRow.Cells[0].Text.Trim();
                e.InputParameters["ViewEveryStepOfActionsParameter"] = ViewEveryStepOfActionsParameter;
                e.Cancel = false;
            }
        }
        protected void dtsSecondSteps_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (Page.IsPostBack)
            {
                // Same selected-stop lookup as the first step's form.
                ViewEveryStepOfActionsParameter.lineStopId = sgvGetAllInfoByParameter.SelectedRow.Cells[0].Text.Trim();
                e.InputParameters["ViewEveryStepOfActionsParameter"] = ViewEveryStepOfActionsParameter;
                e.Cancel = false;
            }
        }
        protected void dtsThirdSteps_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (Page.IsPostBack)
            {
                // Same selected-stop lookup as the first step's form.
                ViewEveryStepOfActionsParameter.lineStopId = sgvGetAllInfoByParameter.SelectedRow.Cells[0].Text.Trim();
                e.InputParameters["ViewEveryStepOfActionsParameter"] = ViewEveryStepOfActionsParameter;
                e.Cancel = false;
            }
        }
        protected void dtsForthSteps_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (Page.IsPostBack)
            {
                // Same selected-stop lookup as the first step's form.
                ViewEveryStepOfActionsParameter.lineStopId = sgvGetAllInfoByParameter.SelectedRow.Cells[0].Text.Trim();
                e.InputParameters["ViewEveryStepOfActionsParameter"] = ViewEveryStepOfActionsParameter;
                e.Cancel = false;
            }
        }
        protected void dtsFiveSteps_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (Page.IsPostBack)
            {
                // Same selected-stop lookup as the first step's form.
                ViewEveryStepOfActionsParameter.lineStopId = sgvGetAllInfoByParameter.SelectedRow.Cells[0].Text.Trim();
                e.InputParameters["ViewEveryStepOfActionsParameter"] = ViewEveryStepOfActionsParameter;
                e.Cancel = false;
            }
        }
        protected void dtsSixSteps_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            if (Page.IsPostBack)
            {
                ViewEveryStepOfActionsParameter.lineStopId = sgvGetAllInfoByParameter.SelectedRow.Cells[0].Text.Trim();
                // The sixth step's query also takes the finished flag, which is re-read from the
                // radio list using the same rule: position 0 means finished.
                if (rblIsFinished.SelectedIndex == 0)
                {
                    ViewEveryStepOfActionsParameter.isFinished = true;
                }
                else
                {
                    ViewEveryStepOfActionsParameter.isFinished = false;
                }
                e.InputParameters["ViewEveryStepOfActionsParameter"] = ViewEveryStepOfActionsParameter;
                e.Cancel = false;
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Every form is rebound for the newly selected stop before being shown. An exception is
        /// passed on, so the error page shows it.
        /// </summary>
        protected void sgvGetAllInfoByParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // DataBind runs each form's Selecting handler, which reads the grid's selected
                // row, so binding has to follow the change of selection.
                fvFirstStepsOfAction.DataBind();
                fvSecondStepsOfAction.DataBind();
                fvThirdStepsOfAction.DataBind();
                fvForthStepsOfAction.DataBind();
                fvFirthStepsOfAction.DataBind();
                fvSixStepsOfAction.DataBind();
                fvFirstStepsOfAction.Visible = true;
                fvSecondStepsOfAction.Visible = true;
                fvThirdStepsOfAction.Visible = true;
                fvForthStepsOfAction.Visible = true;
                fvFirthStepsOfAction.Visible = true;
                fvSixStepsOfAction.Visible = true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected void fvForthStepsOfAction_PageIndexChanging(object sender, FormViewPageEventArgs e)
        {

        }

        protected void sgvGetAllInfoByParameter_DataBound(object sender, EventArgs e)
        {
            // Cell 6 holds the stop's current step number. Values 1 to 6 are replaced with step
            // names; blank cells and "&nbsp;", which the grid shows for an empty value, are left
            // alone. Other numbers stay as digits, and non-numeric text makes Convert.ToInt32
            // throw. Example: a cell reading 4 shows the fourth step name.
            for (int i = 0; i < sgvGetAllInfoByParameter.Rows.Count; i++)
            {
                if (sgvGetAllInfoByParameter.Rows[i].Cells[6].Text != null && sgvGetAllInfoByParameter.Rows[i].Cells[6].Text != "" && sgvGetAllInfoByParameter.Rows[i].Cells[6].Text != "&nbsp;")
                {
                    switch (Convert.ToInt32(sgvGetAllInfoByParameter.Rows[i].Cells[6].Text))
                    {
                        case 1: sgvGetAllInfoByParameter.Rows[i].Cells[6].Text = "填写详细停线信息"; break;
                        case 2: sgvGetAllInfoByParameter.Rows[i].Cells[6].Text = "组建团队"; break;
                        case 3: sgvGetAllInfoByParameter.Rows[i].Cells[6].Text = "围堵措施"; break;
                        case 4: sgvGetAllInfoByParameter.Rows[i].Cells[6].Text = "原因分析"; break;
                        case 5: sgvGetAllInfoByParameter.Rows[i].Cells[6].Text = "纠正预防措施"; break;
                        case 6: sgvGetAllInfoByParameter.Rows[i].Cells[6].Text = "实施效果跟踪"; break;
                    }
                }
            }
        }

        /// <summary>
        /// Converts the state number in the first step's form into the same step names the grid
        /// uses; a form with no data has nothing to convert.
        /// </summary>
        protected void fvFirstStepsOfAction_DataBound(object sender, EventArgs e)
        {
            if (Page.IsPostBack && fvFirstStepsOfAction.DataItemCount > 0)
            {
                // The form's template must contain a Label with ID CurrStateLabel, because the
                // cast and the Text reads below depend on FindControl finding it.
                Label CurrStateLabel = (Label)fvFirstStepsOfAction.Row.FindControl("CurrStateLabel");
                if (CurrStateLabel.Text != null && CurrStateLabel.Text != "" && CurrStateLabel.Text != "&nbsp;")
                {
                    switch (Convert.ToInt32(CurrStateLabel.Text))
                    {
                        case 1: CurrStateLabel.Text = "填写详细停线信息"; break;
                        case 2: CurrStateLabel.Text = "组建团队"; break;
                        case 3: CurrStateLabel.Text = "围堵措施"; break;
                        case 4: CurrStateLabel.Text = "原因分析"; break;
                        case 5: CurrStateLabel.Text = "纠正预防措施"; break;
                        case 6: CurrStateLabel.Text = "实施效果跟踪"; break;
                    }
                }
            }
        }

        protected void fvSecondStepsOfAction_DataBound(object sender, EventArgs e)
        {
            if (Page.IsPostBack)
            {
                string line_stop_id = sgvGetAllInfoByParameter.SelectedRow.Cells[0].Text;

            }
        }

        protected void sgvGetAllInfoByParameter_PageIndexChanged(object sender, EventArgs e)
        {
            // Paging moves away from the selected stop, so its step forms are hidden. On postback
            // the grid selection is also cleared, so no row on the new page appears selected.
            fvFirstStepsOfAction.Visible = false;
            fvSecondStepsOfAction.Visible = false;
            fvThirdStepsOfAction.Visible = false;
            fvForthStepsOfAction.Visible = false;
            fvFirthStepsOfAction.Visible = false;
            fvSixStepsOfAction.Visible = false;
            if (Page.IsPostBack)
            {
                sgvGetAllInfoByParameter.SelectedIndex = -1;
            }
        }
    }
}

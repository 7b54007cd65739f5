/*
 * Keeps a list of category records in a grid, with a form view that inserts a new record or edits
 * the row chosen in the grid, and a stop-name drop-down as a filter. Grid selection drives the
 * form mode: choosing a row switches the form to Edit, while deleting or changing the filter
 * switches it to Insert. Data source callbacks clear the selection, rebind grid and form, and
 * report the outcome in lblMessage, which Page_Load empties on each request. lblOp carries the
 * caption for the current operation.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;
using Utility.Tools;
using Utility;

using System.Data.SqlClient;

namespace LS
{
    public partial class AnalysisType : System.Web.UI.Page
    {
        /// <summary>
        /// Static heading shared by all requests and copied into lblView on every load.
        /// </summary>
        private static string viewCaption = "Analysis Category";


        protected void Page_Load(object sender, EventArgs e)
        {

            // Emptied first so that only handlers running later in this same request can leave a
            // message on screen.
            lblMessage.Text = "";
            // The insert caption is set only in Insert mode; while editing, the label keeps the
            // edit caption from gvType_SelectedIndexChanged through view state.
            if (fvType.CurrentMode == FormViewMode.Insert)
            {

                lblOp.Text = Resources.LSGlobalInfomation.CLAI0001;
            }

            lblView.Text = viewCaption;
        }
        protected void ddlStopName_DataBound(object sender, EventArgs e)
        {
            // The first entry has an empty value and is selected, and the entry appended after the
            // bound names has value -1. Its text matches what gvType_RowDataBound shows for rows
            // whose stop name is empty.
            ListItem li = new ListItem();
            li.Text = Resources.LSGlobalInfomation.CLAI0003;
            li.Value = "";
            ddlStopName.Items.Insert(0, li);

            ListItem liAll = new ListItem();
            liAll.Text = Resources.LSGlobalInfomation.CLAI0004;
            liAll.Value = "-1";

            ddlStopName.Items.Add(liAll);
            ddlStopName.SelectedIndex = 0;


        }
        protected void ibtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // With no chosen row, SelectedValue is null and the handler throws the resource
            // message instead of deleting.
            if (gvType.SelectedValue == null)
            {
                throw new Exception(Resources.LSResource.CLCW0017);
            }

            gvType.DeleteRow(gvType.SelectedIndex);
            lblMessage.Text = Resources.LSResource.CLCW0008;
            lblMessage.Visible = true;
            // Both controls are rebound first and the selection index is cleared afterwards, so
            // the next request starts with no row chosen.
            fvType.DataBind();
            gvType.DataBind();
            gvType.SelectedIndex = -1;

            // With the edited record gone, the form returns to Insert mode under the insert
            // caption.
            fvType.ChangeMode(FormViewMode.Insert);
            lblOp.Text = Resources.LSGlobalInfomation.CLAI0001;
        }

        protected void dtsfvType_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {

            // With a row chosen, the select proceeds; with none, Cancel is left as it came in.
            if (gvType.SelectedIndex >= 0)
            {
                e.Cancel = false;
            }
        }

        protected void dtsgvType_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            e.Cancel = false;
        }

        protected void gvType_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Rows without both the label and the hidden field, such as the header, are skipped.
            // Otherwise the label shows the hidden name, or the resource text when that name is
            // empty.
            Label lblStopName = (Label)e.Row.FindControl("lblSN");
            HiddenField hfName = (HiddenField)e.Row.FindControl("hfName");

            if (lblStopName != null && hfName != null)
            {
                if (string.IsNullOrEmpty(hfName.Value))
                {
                    lblStopName.Text = Resources.LSGlobalInfomation.CLAI0004;
                }
                else
                {
                    lblStopName.Text = hfName.Value;

                }
            }

        }
        protected void dtsStopNameByALL_Selecting(object sender, ObjectDataSourceSelectingEventArgs e)
        {
            ListItem li = new ListItem();
            li.Text = Resources.LSGlobalInfomation.CLAI0004;
            li.Value = "";
            // The lookup runs in the form view's template, not on the page-level ddlStopName
            // field. If the current template has no such control, the item is dropped.
            DropDownList ddlStopName = (DropDownList)fvType.FindControl("ddlStopName");
            if (ddlStopName != null)
            {
                ddlStopName.Items.Add(li);

            }
        }
        protected void dtsStopNameByALL_Selected(object sender, ObjectDataSourceStatusEventArgs e)
        {


        }
        protected void fvType_PreRender(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Rebinds both controls even after a failed update; a failure is marked handled and shown
        /// as the failure text.
        /// </summary>
        protected void dtsfvType_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {

            gvType.SelectedIndex = -1;
            gvType.DataBind();
            fvType.DataBind();
            lblOp.Text = Resources.LSGlobalInfomation.CLAI0001;
            if (e.Exception == null)
            {
                lblMessage.Text = Resources.LSResource.CLAE0002;
            }
            else
            {
                // Setting ExceptionHandled keeps the data source from rethrowing the failure, so
                // the response carries the failure text rather than an error.
                e.ExceptionHandled = true;
                lblMessage.Text = Resources.LSResource.CLAE0008;
            }
        }

        /// <summary>
        /// Same refresh as after an update, with the insert success text.
        /// </summary>
        protected void dtsfvType_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {

            gvType.SelectedIndex = -1;
            gvType.DataBind();
            fvType.DataBind();

            if (e.Exception == null)
            {
                lblMessage.Text = Resources.LSResource.CLAE0003;
            }
            else
            {
                e.ExceptionHandled = true;
                lblMessage.Text = Resources.LSResource.CLAE0008;
            }
        }
        protected void gvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A chosen row puts the form into Edit mode and sets the edit caption.
            fvType.ChangeMode(FormViewMode.Edit);
            lblOp.Text = Resources.LSGlobalInfomation.CLAI0002;
        }
        protected void UpdateCancelButton_Click(object sender, EventArgs e)
        {
            lblOp.Text = Resources.LSGlobalInfomation.CLAI0001;
        }
        protected void pnlDoSumbit_PreRender(object sender, EventArgs e)
        {
            // The id looked up is pnlDoSumbit; templates without that panel skip script
            // registration entirely.
            var pnl = (Panel)fvType.FindControl("pnlDoSumbit");


            if (pnl != null)
            {
                // CommAction.DoSumbit supplies a template that format fills with a name, the
                // panel's client id and a quoted display value: 'none' under ll and 'block' under
                // ll2.
                string scriptStr = LS.Action.CommAction.DoSumbit().format("ll",pnl.ClientID,"'none'");
                string scriptStr2 = LS.Action.CommAction.DoSumbit().format("ll2", pnl.ClientID, "'block'");
                // Each script gets a new GUID key, so ScriptManager never finds a match under the
                // same type and key, and both scripts are added on every render wrapped in script
                // tags.
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
                                            System.Guid.NewGuid().ToString(),
                                            scriptStr, true);
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
                            System.Guid.NewGuid().ToString(),
                            scriptStr2, true);

            }
        }
        protected void ddlStopName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the filter resets the form to Insert with its caption.
            fvType.ChangeMode(FormViewMode.Insert);
            lblOp.Text = Resources.LSGlobalInfomation.CLAI0001;
        }
    }
}

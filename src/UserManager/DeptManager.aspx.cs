/*
 * Manages departments: a grid lists them, a form view inserts or edits the row selected in the
 * grid, and an image button deletes that row. After each successful write, the handlers show a
 * resource message in lblMessage, which the detail panel's load hides again on every request.
 * Inside the form, the parent drop-down and a hidden field are copied into each other on binding
 * and before an update.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Utility.Tools;



namespace LS.UserManager
{
    public partial class DeptManager : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void dtsDeptDetail_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // On a successful insert, the grid is rebound so the new department appears; on
            // failure, the message stays hidden.
            if (e.Exception == null)
            {
                gvDept.DataBind();
                lblMessage.Text = Resources.LSResource.CLCW0007;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }

        protected void dtsDeptDetail_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                gvDept.DataBind();
                lblMessage.Text = Resources.LSResource.CLCW0009;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }
        protected void gvDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            fvDeptDetail.ChangeMode(FormViewMode.Edit);
        }



        protected void dtsDept_Deleted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                // A successful delete leaves no current row, so the form goes back to insert mode.
                fvDeptDetail.ChangeMode(FormViewMode.Insert);
            }
            else
            {
                lblMessage.Visible = false;
                // The data source's exception is marked handled and replaced by one carrying the
                // resource message.
                e.ExceptionHandled = true;
                throw new Exception(Resources.LSResource.CLCW0016);
            }
        }
        protected void ibtnDelete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Deleting needs a selected row; without one, an exception with a resource message is
            // thrown.
            if (gvDept.SelectedValue == null)
            {
                throw new Exception(Resources.LSResource.CLCW0017);
            }
            gvDept.DeleteRow(gvDept.SelectedIndex);
            lblMessage.Text = Resources.LSResource.CLCW0008;
            lblMessage.Visible = true;
            // After the delete, the form is rebound and the selection cleared, so neither points
            // at the removed row.
            fvDeptDetail.DataBind();
            gvDept.SelectedIndex = -1;
        }

        protected void uplDeptDetail_Load(object sender, EventArgs e)
        {
            // This runs before a postback's click and data-source events, so the message shows
            // only when one of them sets it visible again.
            lblMessage.Visible = false;
        }

        protected void gvDept_PageIndexChanged(object sender, EventArgs e)
        {
            // The selected index is relative to the page, so a page change clears it and resets
            // the form to insert mode.
            gvDept.SelectedIndex = -1;
            fvDeptDetail.ChangeMode(FormViewMode.Insert);
        }

        protected void DropParentItem_DataBound(object sender, EventArgs e)
        {
            DropDownList DropParentItem = (DropDownList)fvDeptDetail.FindControl("DropParentItem");
            if (DropParentItem != null)
            {
                ListItem li = new ListItem();
                li.Text = "please select";
                li.Value = "0";
                // The placeholder, with value "0", is added after binding so it sits ahead of the
                // bound parents.
                DropParentItem.Items.Insert(0, li);
            }
        }

        protected void hfParent_DataBinding(object sender, EventArgs e)
        {
            DropDownList DropParentItem = (DropDownList)fvDeptDetail.FindControl("DropParentItem");
            HiddenField hfParent = (HiddenField)fvDeptDetail.FindControl("hfParent");
            if ((DropParentItem != null) && (hfParent != null))
            {
                DropParentItem.SelectedValue = hfParent.Value;
            }
        }

        protected void UpdateButton_Click(object sender, EventArgs e)
        {
            DropDownList DropParentItem = (DropDownList)fvDeptDetail.FindControl("DropParentItem");
            HiddenField hfParent = (HiddenField)fvDeptDetail.FindControl("hfParent");
            if ((DropParentItem != null) && (hfParent != null))
            {
                // The button's Click runs before its command bubbles to the form, so the chosen
                // parent reaches the hidden field before the update.
                hfParent.Value = DropParentItem.SelectedValue;
            }
        }

        protected void pnlDoSumbit_PreRender(object sender, EventArgs e)
        {
            Panel pnlDoSumbit = (Panel)fvDeptDetail.FindControl("pnlDoSumbit");
            if (pnlDoSumbit != null)
            {
                string ll = ActionTools.DoSumbit();
                string js = ActionTools.format(ll, new string[] { "ll", pnlDoSumbit.ClientID, "'none'" });
                string ll2 = Utility.Tools.ActionTools.DoSumbit();
                string js2 = ActionTools.format(ll2, new string[] { "ll2", pnlDoSumbit.ClientID, "'inline-block'" });
                // Each script gets a fresh Guid key, so the two registrations, built from one
                // template with 'none' and 'inline-block', do not replace each other.
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), Guid.NewGuid().ToString(), js, true);
                System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), Guid.NewGuid().ToString(), js2, true);
            }
        }
    }






}

/*
 * Manages user accounts through a user grid and a form view that shows, adds or edits the selected
 * user. The department and user-type choices are kept in session as DeptID and UserType, and
 * changing either one rebinds the grid. Toolbar buttons switch the form's mode or delete the
 * selected row, and data-source events report success in message labels. The update panels' Load
 * handlers hide those labels again on a later request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace LS.UserManager
{
    public partial class AccountManager : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // On the first request a missing UserType defaults to 1 without touching the
                // dropdown. An existing session value is pushed back into ddlUserType so the
                // dropdown shows the type chosen earlier in this session.
                if (Session["UserType"] == null)
                {
                    Session["UserType"] = 1;
                }
                else
                {
                    ddlUserType.SelectedValue = Session["UserType"].ToString();
                }
            }
        }

        /// <summary>
        /// 更新数据之后执行
        /// </summary>
        protected void dtsBindfvUser_Updated(object sender, ObjectDataSourceStatusEventArgs e)
        {
            // Only a successful update rebinds the grid, so edited values appear there, and shows
            // the resource message; on failure the label is just hidden.
            if (e.Exception == null)
            {
                gvAllUser.DataBind();
                lblMessage.Text = Resources.LSResource.CLCW0009;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }

        protected void dtsBindfvUser_Inserted(object sender, ObjectDataSourceStatusEventArgs e)
        {
            if (e.Exception == null)
            {
                gvAllUser.DataBind();
                lblMessage.Text = Resources.LSResource.CLCW0007;
                lblMessage.Visible = true;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }

        protected void imgView_Click(object sender, ImageClickEventArgs e)
        {
            fvUser.ChangeMode(FormViewMode.ReadOnly);
            lblFunction.Text = "Detail View";
        }
        protected void imgAdd_Click(object sender, ImageClickEventArgs e)
        {
            fvUser.ChangeMode(FormViewMode.Insert);
            // DefaultMode is set as well because FormView falls back to DefaultMode once an insert
            // completes, which keeps the form ready for the next insert. The view button leaves
            // DefaultMode unchanged.
            fvUser.DefaultMode = FormViewMode.Insert;
            lblFunction.Text = "Add New User";
        }
        protected void imgEdit_Click(object sender, ImageClickEventArgs e)
        {
            fvUser.ChangeMode(FormViewMode.Edit);
            fvUser.DefaultMode = FormViewMode.Edit;
            lblFunction.Text = "Edit User";
        }
        protected void imgDelete_Click(object sender, ImageClickEventArgs e)
        {
            // With no row selected, the delete stops with an exception carrying the resource
            // message and nothing is deleted.
            if (gvAllUser.SelectedValue == null)
            {
                throw new Exception(Resources.LSResource.CLCW0017);
            }
            gvAllUser.DeleteRow(gvAllUser.SelectedIndex);
            // The selection is cleared before fvUser.DataBind so the form no longer shows the
            // deleted user. The delete message then replaces any earlier update or insert message.
            gvAllUser.SelectedIndex = -1;
            lblDelMessage.Text = Resources.LSResource.CLCW0008;
            lblDelMessage.Visible = true;
            lblMessage.Visible = false;
            fvUser.DataBind();
        }

        protected void fvUser_DataBound(object sender, EventArgs e)
        {
            // In edit mode with a selected row, the bound password text is blanked, so the edit
            // form does not show the stored value. The null check covers templates that lack the
            // control.
            if (gvAllUser.SelectedIndex != -1 && fvUser.CurrentMode == FormViewMode.Edit && (TextBox)fvUser.FindControl("PasswordTextBox") != null)
            {
                ((TextBox)fvUser.FindControl("PasswordTextBox")).Text = "";
            }
        }

        protected void ddlSelectDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlSelectDept.SelectedValue == "All")
            {
                gvAllUser.DataSourceID = "dtsBindgvAllUser";
            }
            else
            {
                Session["DeptID"] = Convert.ToInt32(ddlSelectDept.SelectedValue);
                gvAllUser.DataSourceID = "dtsBindUserByDept";
            }
            gvAllUser.DataBind();
            // The old selected index would point at a different user in the refiltered list, so it
            // is cleared.
            gvAllUser.SelectedIndex = -1;
        }

        //隐藏提示信息
        protected void hide()
        {
            if (lblDelMessage.Visible)
            {
                lblDelMessage.Visible = false;
            }
            if (lblMessage.Visible)
            {
                lblMessage.Visible = false;
            }
        }
        /// <summary>
        /// Panel Load handlers run before click and change events. A message set by a handler
        /// therefore stays visible for that response and is hidden on the next request that loads
        /// the panel.
        /// </summary>
        protected void uplDetail_Load(object sender, EventArgs e)
        {
            hide();
        }
        protected void uplView_Load(object sender, EventArgs e)
        {
            hide();
        }
        //改变用户类型
        protected void ddlUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new type is kept in session as an int, then both the grid and the form are
            // rebound.
            Session["UserType"] = Convert.ToInt32(ddlUserType.SelectedValue);
            gvAllUser.DataBind();
            fvUser.DataBind();
        }
        //刷新部门人员下拉列表
        protected void btnReloadDept_Click(object sender, EventArgs e)
        {
            //选择的部门
            string selectDept = ddlSelectDept.SelectedValue;

            // The list is rebuilt from its data source with All re-added first. The remembered
            // value is restored when it still exists; otherwise the department handler runs so the
            // grid is rebound for whatever is now selected.
            ddlSelectDept.Items.Clear();
            ddlSelectDept.Items.Add(new ListItem("All", "All"));
            ddlSelectDept.DataBind();
            //刷新后选择原来条件
            if (ddlSelectDept.Items.FindByValue(selectDept) != null)
            {
                ddlSelectDept.Items.FindByValue(selectDept).Selected = true;
            }
            else
            {
                ddlSelectDept_SelectedIndexChanged(sender, e);
            }
            if (fvUser.CurrentMode == FormViewMode.Insert)
            {
                // Only in insert mode is the form's department list refreshed. It gets a Please
                // select entry whose empty value the ddlDept handler ignores.
                DropDownList ddlDept = ((DropDownList)fvUser.FindControl("ddlDept"));
                ddlDept.Items.Clear();
                ddlDept.Items.Add(new ListItem("Please select", ""));
                ddlDept.DataBind();
            }
        }
        //刷新职位下拉列表
        protected void btnReloadJobTitle_Click(object sender, EventArgs e)
        {
            if (fvUser.CurrentMode == FormViewMode.Insert)
            {
                DropDownList ddl = ((DropDownList)fvUser.FindControl("ddlJobTitle"));
                ddl.Items.Clear();
                ddl.Items.Add(new ListItem("Please select", ""));
                ddl.DataBind();
            }
        }

        protected void ddlDept_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty value, which comes from the Please select entry, leaves hfDept holding its
            // previous department; the job-title handler below follows the same rule.
            if (((DropDownList)fvUser.FindControl("ddlDept")).SelectedValue != "")
            {
                ((HiddenField)fvUser.FindControl("hfDept")).Value = ((DropDownList)fvUser.FindControl("ddlDept")).SelectedValue;
            }
        }

        protected void ddlJobTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (((DropDownList)fvUser.FindControl("ddlJobTitle")).SelectedValue != "")
            {
                ((HiddenField)fvUser.FindControl("hfJobTitle")).Value = ((DropDownList)fvUser.FindControl("ddlJobTitle")).SelectedValue;
            }
        }

        protected void gvAllUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void gvAllUser_PageIndexChanged(object sender, EventArgs e)
        {
            // Selection indexes apply to one page only, so paging clears the selection and rebinds
            // the form to match.
            gvAllUser.SelectedIndex = -1;
            fvUser.DataBind();
        }
    }
}

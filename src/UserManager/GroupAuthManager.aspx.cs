/*
 * Edits which authorities a user group holds. On every request Page_Load rebuilds one titled panel
 * per module with one checkbox per authority, and records each checkbox in CheckList. The rebuild
 * happens on postbacks too, so the checkboxes exist when posted values and button clicks are
 * processed. Changing the group clears the boxes and ticks that group's stored authorities. Update
 * replaces the group's stored set with the ticked boxes inside a transaction. Panel IDs are "pnl"
 * plus the module ID and checkbox IDs are "chk" plus the authority ID, and the lookups and the
 * update depend on that format.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataAccess.UserManager;


namespace LS.UserManager
{
    public partial class GroupAuthManager : System.Web.UI.Page
    {
        //儲存 CheckBox 的容器
        List<CheckBox> CheckList = new List<CheckBox>();

        protected void Page_Load(object sender, EventArgs e)
        {

            CreateControl();
        }


        protected void CreateControl()
        {
            CreateModulePanel();
        }


        /// <summary>
        /// 建立模組區塊
        /// </summary>
        private void CreateModulePanel()
        {

            UserManagerDAL.L_ModuleInfoDataTable dtModule = new UserManagerDAL.L_ModuleInfoDataTable();
            BusinessLogic.UserManager.ModuleInfoManagerBLL moduleBLL = new BusinessLogic.UserManager.ModuleInfoManagerBLL();

            dtModule = moduleBLL.GetAllModule();

            // With no modules nothing is built, so pnlAuth and CheckList both stay empty.
            if (dtModule.Count == 0)
                return;
            for (int i = 0; i < dtModule.Count; i++)
            {
                Literal litTitle = new Literal();
                litTitle.Text = dtModule[i].ModuleName + "<br/>"; //模組名稱
                this.pnlAuth.Controls.Add(litTitle);

                Panel pnl = new Panel();
                // This ID must match the lookup in CreateModuleAuth, which finds the panel by
                // "pnl" plus the same module ID; module 4, for example, gives pnl4.
                pnl.ID = "pnl" + dtModule[i].ModuleID.ToString();  //panel: pnl模組ID
                pnl.CssClass = "modulePanel";
                this.pnlAuth.Controls.Add(pnl);

                Literal litHr = new Literal();
                litHr.Text = "<hr color=\"#6da2c1\" size=\"1\" />";
                this.pnlAuth.Controls.Add(litHr);

                // Called after the module panel is added to pnlAuth, so FindControl can locate it.
                CreateModuleAuth(dtModule[i].ModuleID);    //建立容器
            }

        }

        /// <summary>
        /// 建立容器
        /// </summary>
        private void CreateModuleAuth(int ModuleID)
        {

            UserManagerDAL.L_AuthInfoDataTable dtAuth = new UserManagerDAL.L_AuthInfoDataTable();
            BusinessLogic.UserManager.AuthInfoManagerBLL authBLL = new BusinessLogic.UserManager.AuthInfoManagerBLL();
            dtAuth = authBLL.GetAuthByModuleID(ModuleID);

            // A module with no authorities keeps its empty panel between its title and rule.
            if (dtAuth.Count == 0)
                return;

            Panel pnl = (Panel)this.pnlAuth.FindControl("pnl" + ModuleID.ToString());
            for (int i = 0; i < dtAuth.Count; i++)
            {


                CheckBox cblAuth = new CheckBox();
                // The ID carries the authority ID after a three-character prefix, which btnUpdate
                // strips to recover it: chk12 gives 12.
                cblAuth.ID = "chk" + dtAuth[i].AuthID.ToString();
                cblAuth.Text = dtAuth[i].AuthName;

                if (!dtAuth[i].IsDescriptionNull())
                    cblAuth.ToolTip = dtAuth[i].Description;

                cblAuth.Width = Unit.Pixel(250);

                // Authorities marked DefaultHave are shown ticked and disabled. Clear and BindAuth
                // skip disabled boxes, and the rebuild ticks these again on each request, so
                // btnUpdate stores them as well.
                if (dtAuth[i].DefaultHave == true)
                {
                    cblAuth.Checked = true; cblAuth.Enabled = false;
                }


                CheckList.Add(cblAuth);

                pnl.Controls.Add(cblAuth);
                // A line break follows every third checkbox: i = 2, 5 and 8 make (i + 1) % 3 zero,
                // so each row holds three boxes.
                if ((i + 1) % 3 == 0)
                {
                    Literal litBr = new Literal();
                    litBr.Text = "<br/>";
                    pnl.Controls.Add(litBr);
                }
            }
        }

        /// <summary>
        /// 清空 Checkbox
        /// </summary>
        private void Clear()
        {
            foreach (CheckBox chk in CheckList)
            {
                // Disabled boxes are the default authorities and keep their tick.
                if (chk.Enabled != false)
                {
                    chk.Checked = false;
                }
            }
        }

        /// <summary>
        /// Shows the group's stored authorities, or, when the group has none, hides the checkbox
        /// panel and offers the setting link instead.
        /// </summary>
        private void BindAuth(int GroupID)
        {
            lblMessage.Visible = true;

            UserManagerDAL.L_GroupAuthDataTable dtGroupAuth = new UserManagerDAL.L_GroupAuthDataTable();
            BusinessLogic.UserManager.UserGroupAuthManagerBLL grouAuthBLL = new BusinessLogic.UserManager.UserGroupAuthManagerBLL();
            dtGroupAuth = grouAuthBLL.GetGroupAuthByGroupID(GroupID);
            if (dtGroupAuth.Count == 0)
            {
                lblMessage.Text = "Authority of group " + ddlUserGroup.SelectedItem.Text + " is not initialized.";
                lblMessage.ForeColor = System.Drawing.Color.Red;
                this.pnlAuth.Visible = false;
                this.lbtnSetting.Visible = true;
                btnUpdate.Enabled = false;
            }
            else
            {
                this.pnlAuth.Visible = true;
                this.lbtnSetting.Visible = false;
                btnUpdate.Enabled = true;

                BusinessLogic.UserManager.UserInfoManagerBLL userMgr = new BusinessLogic.UserManager.UserInfoManagerBLL();
                lblMessage.Text = "The " + ddlUserGroup.SelectedItem.Text + " group have " + userMgr.GetUserCountByGroupID(Convert.ToInt32(ddlUserGroup.SelectedValue)) + " users";
                lblMessage.ForeColor = System.Drawing.Color.Black;

                // This loop only adds ticks; removing ticks from a previously chosen group relies
                // on the earlier Clear call.
                for (int i = 0; i < dtGroupAuth.Count; i++)
                {
                    CheckBox chk = (CheckBox)pnlAuth.FindControl("chk" + dtGroupAuth[i].AuthID.ToString());
                    if (chk.Enabled != false)
                    {
                        if (chk.Checked == false)
                            chk.Checked = true;
                    }
                }
            }

        }




        protected void btnUpdate_Click(object sender, EventArgs e)
        {

            // The placeholder entry is selected, so the editor is hidden and nothing is saved.
            if (ddlUserGroup.SelectedValue == "Please select")
            {
                this.lblMessage.Visible = false;
                this.lbtnSetting.Visible = false;
                btnUpdate.Enabled = false;
                this.pnlAuth.Visible = false;
                return;
            }
            string GroupID = ddlUserGroup.SelectedValue;
            // The group's rows are deleted and the ticked ones inserted as one unit. If anything
            // throws before Complete, disposing the scope rolls back the work enlisted in it.
            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope())
            {
                BusinessLogic.UserManager.UserGroupAuthManagerBLL gaBLL = new BusinessLogic.UserManager.UserGroupAuthManagerBLL();
                gaBLL.DeleteByGroupID(Convert.ToInt32(GroupID));
                foreach (CheckBox chk in CheckList)
                {
                    if (chk.Checked == true)
                    {
                        // Substring(3) removes the "chk" prefix set in CreateModuleAuth.
                        int AuthID = Convert.ToInt32(chk.ID.Substring(3));
                        UserManagerDAL.L_GroupAuthDataTable dtGroupAuth = new UserManagerDAL.L_GroupAuthDataTable();
                        UserManagerDAL.L_GroupAuthRow drGroupAuth = dtGroupAuth.NewL_GroupAuthRow();
                        drGroupAuth.GroupID = Convert.ToInt32(GroupID);
                        drGroupAuth.AuthID = AuthID;
                        gaBLL.CreateGroupAuth(drGroupAuth);
                    }
                }
                ts.Complete();
            }
            // After saving, the panel is hidden and the setting link is shown again, so the link
            // or a new selection is needed to keep editing.
            lblMessage.Text = Resources.LSResource.CLCW0009;
            lblMessage.Visible = true;
            lblMessage.ForeColor = System.Drawing.Color.Red;
            this.pnlAuth.Visible = false;
            btnUpdate.Enabled = false;
            this.lbtnSetting.Visible = true;

            
        }



        protected void ddlUserGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clear runs first so ticks from the previously chosen group do not carry over into
            // the new one.
            Clear();
            if (ddlUserGroup.SelectedValue == "Please select")
            {
                this.lblMessage.Visible = false;
                this.lbtnSetting.Visible = false;
                btnUpdate.Enabled = false;
                this.pnlAuth.Visible = false;
            }
            else
                BindAuth(Convert.ToInt32(ddlUserGroup.SelectedValue));
        }
        /// <summary>
        /// Reveals the checkbox panel, enables saving and shows the group's user count. The link is
        /// offered after BindAuth finds no stored authorities and after a save.
        /// </summary>
        protected void lbtnSetting_Click(object sender, EventArgs e)
        {
            BusinessLogic.UserManager.UserInfoManagerBLL userMgr = new BusinessLogic.UserManager.UserInfoManagerBLL();
            lblMessage.Text = "The " + ddlUserGroup.SelectedItem.Text + " group have " + userMgr.GetUserCountByGroupID(Convert.ToInt32(ddlUserGroup.SelectedValue)) + " users";
            lblMessage.ForeColor = System.Drawing.Color.Black;
            this.pnlAuth.Visible = true;
            btnUpdate.Enabled = true;
            this.lbtnSetting.Visible = false;
            
        }

        protected void btnReloadUserGroup_Click(object sender, EventArgs e)
        {
            this.ddlUserGroup.Items.Clear();
            // With a null value, ListItem.Value returns the item's text, so this entry's value is
            // "Please select", the string btnUpdate and ddlUserGroup_SelectedIndexChanged test
            // for.
            this.ddlUserGroup.Items.Add(new ListItem("Please select", null));
            this.ddlUserGroup.DataBind();
        }

        protected void pnlDoSumbit_PreRender(object sender, EventArgs e)
        {
            if (pnlDoSumbit != null)
            {

                // Two scripts are built from one ActionTools template with the panel's client ID.
                // They differ in name and in the display value passed, 'none' or 'inline-block'.
                string ll = Utility.Tools.ActionTools.format(Utility.Tools.ActionTools.DoSumbit(), new string[] { "ll", pnlDoSumbit.ClientID, "'none'" });
                string ll2 = Utility.Tools.ActionTools.format(Utility.Tools.ActionTools.DoSumbit(), new string[] { "ll2", pnlDoSumbit.ClientID, "'inline-block'" });
                // A fresh Guid key keeps each registration from being dropped as a duplicate of an
                // earlier key.
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), Guid.NewGuid().ToString(), ll, true);
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), Guid.NewGuid().ToString(), ll2, true);

            }
        }
    }
}

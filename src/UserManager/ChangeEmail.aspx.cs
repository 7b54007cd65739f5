/*
 * Code-behind for the change-email page. After page validation passes, the new address is saved
 * for the signed-in user. Before rendering, two client scripts built from one template are
 * registered for the submit panel, one passing 'none' and one 'inline-block'.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogic.UserManager;
using Utility;
using Utility.Tools;
using Resources;

namespace LS.UserManager
{
    public partial class ChangeEmail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnUpdateEmail_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
            {
                return;
            }
            UserInfoManagerBLL userInfoManagerBLL=new UserInfoManagerBLL();
            // Session["UserID"] must be set; a null value throws on ToString.
            userInfoManagerBLL.ChangeEmail(this.txtNewEmail.Text, 
                Session["UserID"].ToString());
            lblMessage.Text = LSResource.CLUW0011;
            // Clearing the box after a successful change leaves it empty beside the resource-based
            // success message.
            this.txtNewEmail.Text = "";
            
        }
        protected void pnlDoSumbit_PreRender(object sender, EventArgs e)
        {
            if (pnlDoSumbit != null)
            {

                string str = ActionTools.DoSumbit();
                string script1, script2;

                // Both scripts use the same template and differ only in function name (ll, ll2)
                // and in the quoted display value passed.
                script1 = ActionTools.format(str, new string[] { "ll",
                pnlDoSumbit.ClientID, "'none'" });

                str = ActionTools.DoSumbit();
                script2 = ActionTools.format(str, new string[] { "ll2",
                pnlDoSumbit.ClientID, "'inline-block'" });

                // Fresh Guid keys keep the second registration from being dropped as a duplicate.
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
                  Guid.NewGuid().ToString(), script1, true);
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
                    Guid.NewGuid().ToString(), script2, true);


            }
        }
        
    }
}

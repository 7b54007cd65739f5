/*
 * Signs a user in, either from the ID and password typed in or, on first load, from the visitInfo
 * cookie that an earlier login with the remember box checked created. Both paths end in Lonin,
 * which checks the ID, requires exactly one user row, refuses accounts whose LS value is 0, and
 * stores UserID, UserName and GroupID in the session for other pages to read. Redirect then sends
 * the user to the page saved in Session["VisitURL"], or to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogic.UserManager;
using Resources;
using Utility.Tools;
using DataAccess.UserManager.UserManagerDALTableAdapters;
using DataAccess.UserManager;
namespace LS
{
    public partial class Login : System.Web.UI.Page
    {
        /// <summary>
        /// 初始化显示界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // HttpPrefix.Prefix is set from this request's scheme and authority, joined by
                // ://, when it is unset or still contains localhost.
                if (HttpPrefix.Prefix == null || HttpPrefix.Prefix.Contains("localhost"))
                {
                    HttpPrefix.Prefix = System.Web.HttpContext.Current.Request.Url.Scheme + @"://" + System.Web.HttpContext.Current.Request.Url.Authority;
                }
                // Cookie sign-in is skipped whenever the ReadCooke parameter is present, whatever
                // its value.
                if (Request.Cookies["visitInfo"] != null && Request.QueryString["ReadCooke"] == null)
                {
                    HttpCookie visitCookie = Request.Cookies["visitInfo"];
                    Encrypt ssPsw = new Encrypt();

                    string UserID = ssPsw.DecryptString(visitCookie.Values["UserID"].ToString());
                    // The cookie holds no password, only a ticket the server signed for this user.
                    FormsAuthenticationTicket ticket = visitCookie.Values["Ticket"] == null ? null : FormsAuthentication.Decrypt(visitCookie.Values["Ticket"]);
                    // The ticket must be unexpired and must name the same user as the separately
                    // encrypted UserID value. The null password then makes Lonin load the user
                    // without a password check.
                    if (ticket != null && !ticket.Expired && ticket.Name == UserID)
                    {
                        Lonin(UserID, null);
                    }

                }
                // A saved VisitURL means another page sent the user here, so CLCW0005 is shown.
                if (Session["VisitURL"] != null)
                {
                    lblMessage.Text = Resources.LSResource.CLCW0005;
                    lblMessage.Visible = true;
                }
                this.txtUserID.Focus();


            }
        }
        protected void ibtnSubmit_Click(object sender, ImageClickEventArgs e)
        {
            Lonin(this.txtUserID.Text.Trim(), txtPassword.Text);
        }


        private void Lonin(string UserID, string Password)
        {
            lblMessage.Visible = false;
            UserInfoManagerBLL objLogin = new UserInfoManagerBLL();
            if (!objLogin.CheckUserID(UserID))
            {
                lblMessage.Text = Resources.LSResource.CLUW0003;
                this.txtUserID.Focus();
                lblMessage.Visible = true;
            }
            else
            {
                // A null password, which only the cookie path passes, selects GetUserByID;
                // otherwise GetUserByIDPsw must match both values. Zero rows and several rows both
                // give CLUW0004.
                UserManagerDAL.UserInfoDataTable userInfoTable = Password == null ? objLogin.GetUserByID(UserID) : objLogin.GetUserByIDPsw(UserID, Password);
                if (userInfoTable.Count == 1)
                {
                    if (userInfoTable[0].LS == 0)
                    {
                        lblMessage.Text = LSResource.CLUW0008;
                        lblMessage.Visible = true;
                        return;
                    }
                    Session["UserID"] = userInfoTable[0].UserID;
                    Session["UserName"] = userInfoTable[0].UserName;
                    Session["GroupID"] = userInfoTable[0].GroupID;
                    // The cookie is built from the ID textbox, not from the UserID argument.
                    if (chkCreateCookie.Checked)
                    {
                        CreateCookie();
                    }
                    Redirect();
                }
                else
                {
                    lblMessage.Text = Resources.LSResource.CLUW0004;
                    lblMessage.Visible = true;

                }

            }

        }

        private void CreateCookie()
        {
            HttpCookie visitCookie = new HttpCookie("visitInfo");
            Encrypt ssPsw = new Encrypt();
            visitCookie.Values["UserID"] = ssPsw.EncryptString(this.txtUserID.Text.Trim());
            // The ticket is persistent with a timeout of 60 * 24 * 31 = 44640 minutes, or 31 days,
            // close to the cookie's one-month expiry; whichever ends first stops the automatic
            // sign-in.
            visitCookie.Values["Ticket"] = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(this.txtUserID.Text.Trim(), true, 60 * 24 * 31));
            visitCookie.Path = "/";
            visitCookie.Expires = DateTime.Now.AddMonths(1);
            Response.Cookies.Add(visitCookie);
        }
        /// <summary>
        /// 成功登录转向指定页面
        /// </summary>
        private void Redirect()
        {
            if (Session["VisitURL"] == null)
            {
                Response.Redirect("Default.aspx");
            }

            else
            {
                string visitURL = Session["VisitURL"].ToString();
                // VisitURL is removed before redirecting so it is used only once.
                // Response.Redirect ends the request, so nothing after it runs.
                Session.Remove("VisitURL");
                Response.Redirect(visitURL);
            }
        }
        protected void ScriptManager1_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {

            // Only an exception of exactly System.Exception, not a subclass, shows its own
            // message; every other type shows CLCW0019. Round.aspx.cs throws such an exception
            // carrying CLAE0010.
            if (e.Exception.GetType() == typeof(System.Exception))
            {

                ScriptManager1.AsyncPostBackErrorMessage = e.Exception.Message;
            }
            else
                ScriptManager1.AsyncPostBackErrorMessage = Resources.LSResource.CLCW0019;
        }




    }
}

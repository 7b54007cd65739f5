/*
 * Shared page frame. On first load it greets the signed-in user and shows the online count from
 * application state; it also turns async postback errors into user messages and handles logout.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace LS
{
    public partial class MasterPage : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {

                if (Session["UserName"] != null && Session["UserName"].ToString().Trim() != "")
                {
                    lblWelcome.Text = "Welcome:" + Session["UserName"].ToString();
                }
                // Application["Online"] must be set before any page loads, or the ToString call
                // throws.
                lblOnline.Text = "Current online: " + Application["Online"].ToString();

            }


        }
        protected void MasterScriptManager_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            // Same rule as in Login: only a plain System.Exception passes its own message to the
            // browser.
            if (e.Exception.GetType() == typeof(System.Exception))
            {
                MasterScriptManager.AsyncPostBackErrorMessage = e.Exception.Message;
            }
            else
                MasterScriptManager.AsyncPostBackErrorMessage = Resources.LSResource.CLCW0019;
        }
        protected void ibtnLogout_Click(object sender, ImageClickEventArgs e)
        {
            Session.Clear();
            FormsAuthentication.SignOut();
            if (Request.Cookies["visitInfo"] != null)
            {
                // Sending the cookie again with yesterday's expiry makes the browser drop it, so
                // Login stops signing the user in from it.
                HttpCookie objCookie = new HttpCookie("visitInfo");
                objCookie.Expires = DateTime.Now.AddDays(-1);
                Response.Cookies.Add(objCookie);
            }
            // The session, the forms sign-in and the cookie are all cleared before this redirect,
            // which ends the request.
            string targetPath = System.Web.VirtualPathUtility.ToAbsolute("~/LogOut.aspx");
            Response.Redirect(targetPath);

        }
        /// <summary>
        /// 清空Response的缓存
        /// </summary>
        /// <param name="response">HttpReponse对象</param>
        private void ClearResponseCache(HttpResponse response)
        {

            // Marks the response as already expired and adds no-cache headers, so browsers and
            // proxies fetch the page again instead of reusing a stored copy.
            response.Buffer = true;
            response.Expires = 0;
            response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1);
            response.AddHeader("pragma", "no-cache");
            response.AddHeader("cache-control", "private");
            response.CacheControl = "no-cache";

        }

    }
}

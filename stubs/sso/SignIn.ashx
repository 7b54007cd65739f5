<%@ WebHandler Language="C#" Class="SignIn" %>
// Stand-in for the company SSO's sign-in: issues the forms ticket for the SSO user GUID in `user` (LS reads it through
// the shared machineKey and cookie name) and sends the browser on to `ru`, as if it arrived signed in at the SSO.
using System.Web;
using System.Web.Security;

public class SignIn : IHttpHandler
{
    public bool IsReusable
    {
        get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
        FormsAuthentication.SetAuthCookie(context.Request.QueryString["user"], false);
        context.Response.Redirect(context.Request.QueryString["ru"] ?? "/");
    }
}

<%@ WebHandler Language="C#" Class="UserQuery" %>
// Stand-in for the company SSO's user-query service: POST ssoUserID=<GUID>&sysNo=<n> with the caller's forms ticket;
// answers <string>the bound LS user ID</string> from App_Data/users.txt, empty when the GUID is not registered.
using System;
using System.IO;
using System.Security;
using System.Web;
using System.Web.Security;

public class UserQuery : IHttpHandler
{
    public bool IsReusable
    {
        get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
        HttpCookie cookie = context.Request.Cookies[FormsAuthentication.FormsCookieName];
        if (cookie == null || FormsAuthentication.Decrypt(cookie.Value) == null)
        {
            context.Response.StatusCode = 403;
            return;
        }
        string userID = "";
        foreach (string line in File.ReadAllLines(context.Server.MapPath("~/App_Data/users.txt")))
        {
            string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && string.Equals(parts[0], context.Request.Form["ssoUserID"], StringComparison.OrdinalIgnoreCase))
            {
                userID = parts[1];
            }
        }
        context.Response.ContentType = "text/xml";
        context.Response.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?><string xmlns=\"http://tempuri.org/\">" + SecurityElement.Escape(userID) + "</string>");
    }
}

/*
 * Signs users in on each request that has session state, using a forms-authentication single
 * sign-on ticket. The ticket's name is read as the SSO user ID and exchanged, through a POST to
 * the SSO query service, for the local user ID, whose name and group go into Session. Users
 * without a session are sent to the login page. For signed-in, non-postback pages it hooks
 * PreRenderComplete, which checks the page title against the group's rights and enables the master
 * page menu items the group may use. Unhandled errors redirect to the error page with the message.
 */
using System;
using System.Text;
using BusinessLogic.UserManager;
using System.Web.UI;
using System.Configuration;
using System.Web;
using CleverSoft.Web.Util;
using System.Net;
using System.Xml;
using System.Web.Security;
using System.IO;
using static DataAccess.UserManager.UserManagerDAL;
using System.Web.UI.WebControls;

public class AuthModule : IHttpModule
{
    const string TEMP_AUTH_COOKIE = "temp.sso.example";



    #region IHttpModule 成员

    public void Dispose()
    {
    }
    public void Init(HttpApplication context)
    {
        // PreRequestHandlerExecute runs after session state is acquired, so Session and
        // CurrentHandler are available to the handler.
        context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
        context.Error += new EventHandler(context_Error);
    }

    void context_Error(object sender, EventArgs e)
    {
        HttpContext context = HttpContext.Current;
        Exception ex = context.Server.GetLastError();

        // Only the innermost exception's message reaches the error page, URL-encoded into the err
        // value.
        string errorPage = "~/ErrorMessage.aspx?err=" + HttpUtility.UrlEncode(ex.GetBaseException().Message);
        context.Response.Redirect(errorPage);

    }

    void context_PreRequestHandlerExecute(object sender, EventArgs e)
    {

        HttpApplication app = (HttpApplication)sender;
        HttpContext context = app.Context;


        // SSO sign-in runs only while Session has no UserID.
        if (context.Session != null && context.Session["UserID"] == null)
        {
            // 加入单点登录验证机制
            string ticketCookieName = string.Empty;
            foreach (string tempCookieName in context.Request.Cookies.AllKeys)
            {
                if (tempCookieName == FormsAuthentication.FormsCookieName)
                {
                    ticketCookieName = tempCookieName;
                    break;
                }
            }

            if (string.IsNullOrEmpty(ticketCookieName) == false)
            {
                FormsAuthenticationTicket ticket = FormsAuthentication.Decrypt(context.Request.Cookies[ticketCookieName].Value);

                // A ticket with the temporary name is the kind GetUserBySsoUserID attaches to its
                // own service call, so it is not read as an SSO user. Any other name must parse as
                // a Guid.
                if (ticket.Name != TEMP_AUTH_COOKIE)
                {
                    Guid ssoUserID = new Guid(ticket.Name);

                    // 调用SSO的WebService检查该用户是否绑定到本系统的当前用户。
                    string userID = GetUserBySsoUserID(ssoUserID);

                    // The answer has three outcomes: a user ID signs the user in, the empty Guid's
                    // string marks an SSO user barred from this system, and an empty answer means
                    // the user is not registered here.
                    if (string.IsNullOrEmpty(userID) == false)
                    {
                        if (userID != new Guid().ToString())//GUID序列化后的格式
                        {
                            context.Session["UserID"] = userID;

                            UserInfoManagerBLL bll = new UserInfoManagerBLL();
                            UserInfoDataTable userInfo = bll.GetUserByID(userID);
                            // Name and group come from the first row of the user lookup.
                            context.Session["UserName"] = userInfo[0].UserName;
                            context.Session["GroupID"] = userInfo[0].GroupID;
                        }
                        else
                        {
                            context.Response.Write(string.Format("<script type='text/javascript'>alert('{0}');history.back();</script>", "当前用户不允许操作本系统。"));

                            // The alert page is marked uncacheable and the response ends, so no
                            // page handler runs for this request.
                            ClearResponseCache(context.Response);
                            context.Response.End();
                            return;
                        }
                    }
                    else
                    {
                        SsoSection ssoConfig = ConfigurationManager.GetSection("sso") as SsoSection;

                        // 用户没用注册到本系统，需要注册

                        string pcPageUrl = context.Request.Url.Scheme + "://" + context.Request.Url.Authority;
                        string retUrl = context.Request.Url.ToString();
                        string ssoUrl = pcPageUrl + (context.Request.ApplicationPath != "/" ? context.Request.ApplicationPath : "")
                            + (ssoConfig.SynUrl[0] == '/' ? ssoConfig.SynUrl : "/" + ssoConfig.SynUrl);


                        // The SSO page receives the system number, the URL to return to and the
                        // synchronisation URL, the last two URL-encoded.
                        string pageURL = string.Format("{0}?sn={1}&ru={2}&su={3}&re=1", ssoConfig.SsoUrl, ssoConfig.SysNo, context.Server.UrlEncode(retUrl), context.Server.UrlEncode(ssoUrl));
                        context.Response.Write(string.Format("<script type='text/javascript'>alert('{0}');window.location.href='{1}';</script>", "当前用户没有注册本系统，请注册。", pageURL));

                        ClearResponseCache(context.Response);
                        context.Response.End();
                        return;
                    }
                }
            }
        }

        // A user without a session logs in first and then returns to the page asked for.
        if (context.Session != null && context.Request.QueryString["ReadCooke"] != null)
        {
            // The ReadCooke value comes from the login link built in
            // CurrentPage_PreRenderComplete.
            context.Session["VisitURL"] = context.Request.QueryString["ReadCooke"];
        }
        // Page requests other than the login, error and logout pages are sent to login with the
        // raw URL kept in VisitURL. Response.Redirect ends the request there.
        if (context.Session != null && context.Session["UserID"] == null && context.CurrentHandler is Page
            && Array.IndexOf(new string[] { "~/login.aspx", "~/errormessage.aspx", "~/logout.aspx" }, context.Request.AppRelativeCurrentExecutionFilePath.ToLower()) < 0)
        {
            context.Session["VisitURL"] = context.Request.RawUrl;
            context.Response.Redirect("~/Login.aspx");
        }

        if (context.Session == null || context.Session["UserID"] == null)
            return;

        Page page = context.CurrentHandler as Page;
        // Postbacks skip the access check, which runs only when a page is first requested.
        if (page == null || page.IsPostBack == true)
            return;

        string currentUrl = context.Request.AppRelativeCurrentExecutionFilePath.ToLower();

        try
        {
            if (page != null && !(currentUrl == "~/errormessage.aspx"))
            {
                page.PreRenderComplete += new EventHandler(CurrentPage_PreRenderComplete);
            }
        }
        catch { }
    }
    private void ClearResponseCache(HttpResponse response)
    {
        // Marks the response expired and uncached, so the browser does not reuse the alert page.
        response.Buffer = true;
        response.Expires = 0;
        response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
        response.AddHeader("pragma", "no-cache");
        response.AddHeader("cache-control", "private");
        response.CacheControl = "no-cache";
    }

    /// <summary>
    /// 调用WEB服务，根据SSO的用户ID获取本系统中绑定的用户ID。
    /// </summary>
    /// <param name="ssoUserID"></param>
    /// <returns></returns>
    public string GetUserBySsoUserID(Guid ssoUserID)
    {
        // Posts ssoUserID and sysNo as a form body to the configured query URL, with a forms
        // cookie carrying a one-minute ticket under the temporary name. The reply must be XML, and
        // the text of the whole document is returned.
        SsoSection ssoConfig = ConfigurationManager.GetSection("sso") as SsoSection;

        string url = ssoConfig.SsoUserQueryUrl;
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        request.Method = "POST";
        byte[] bytes = Encoding.UTF8.GetBytes(string.Format("ssoUserID={0}&sysNo={1}", ssoUserID.ToString(), ssoConfig.SysNo));
        MemoryStream ms = new MemoryStream(bytes);
        request.ContentLength = ms.Length;
        request.ContentType = "application/x-www-form-urlencoded";
        request.CookieContainer = new CookieContainer();


        //创建一个 FormsAuthenticationTicket 并将其用于创建 cookie
        FormsAuthenticationTicket ticket = new FormsAuthenticationTicket(1,  //version
            TEMP_AUTH_COOKIE,  //用户名
            DateTime.Now, //Issue time is now
            DateTime.Now.AddMinutes(1),//未用到
            false,//未用到            
            TEMP_AUTH_COOKIE);//未用到
        //将票据加密
        Cookie cookie = new Cookie(
            FormsAuthentication.FormsCookieName,
            FormsAuthentication.Encrypt(ticket));
        cookie.Expires = DateTime.Now.AddMinutes(1);
        request.CookieContainer.Add(new Uri(url), cookie);

        using (Stream sw = request.GetRequestStream())
        {
            sw.Write(ms.ToArray(), 0, (int)ms.Length);
        }

        string result;
        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            result = reader.ReadToEnd();
        }

        XmlDocument xmlDoc = new XmlDocument();
        // A null resolver keeps the parser from fetching external resources named in the reply.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(result);

        return xmlDoc.InnerText;
    }


    void CurrentPage_PreRenderComplete(object sender, EventArgs e)
    {
        Page page = (Page)sender;

        // Runs only on first requests of pages whose master page file is MasterPage.Master.
        if (page.Master != null && page.IsPostBack == false)
        {
            string masterName = page.MasterPageFile;
            masterName = masterName.Substring(masterName.LastIndexOf('/') + 1);
            if (masterName != "MasterPage.Master")
            {
                return;
            }

            int currentGroup = Convert.ToInt32(page.Session["GroupID"]);
            string pageTitle = page.Header.Title;

            UserGroupAuthManagerBLL bll = new UserGroupAuthManagerBLL();

            // CheckHaveAuth is asked with the group ID from Session and the page's title, so
            // access depends on that title.
            if (bll.CheckHaveAuth(currentGroup, pageTitle) == false)
            {
                string mssStr = "没有权限访问本页面,需要重新登入吗？";
                string mss = "<script> ";
                mss += "if(confirm('" + mssStr + "')) ";
                mss += "{";
                // The login link carries the current URL in ReadCooke, which the module stores as
                // VisitURL on the login request.
                mss += "window.location.href='../Login.aspx?ReadCooke=" + HttpUtility.UrlEncode(page.Request.Url.ToString()) + "';}";
                mss += "else{ ";
                mss += "window.location.href='../default.aspx'; }";
                mss += "</script>";

                page.Response.Write(mss);
                page.Response.End();
            }
            else
            {
                GroupAuthDetailDataTable groupDetailAuth = bll.GetGroupAuthDetailByGroupID(currentGroup);

                Menu menu = (Menu)page.Master.FindControl("Menu1");

                // For each right of the group, the top-level item "Module" + ModuleID is searched
                // for "Auth" + AuthID; ModuleID 3 and AuthID 12 look for "Auth12" under "Module3".
                // A found item and all its ancestors are enabled, while a miss ends the scan of
                // top-level items for that right.
                for (int i = 0; i < groupDetailAuth.Count; i++)
                {
                    foreach (MenuItem item in menu.Items)
                    {
                        if (item.Value == ("Module" + groupDetailAuth[i].ModuleID.ToString()))
                        {
                            MenuItem findItem = FindItem(item, "Auth" + groupDetailAuth[i].AuthID.ToString());
                            if (findItem == null)
                            {
                                break;
                            }
                            findItem.Enabled = true;
                            changeEnable(findItem, true);
                        }
                    }
                }
            }
        }
    }

    private MenuItem FindItem(MenuItem Item, string Value)
    {
        // Depth-first search that returns the first item, the given one included, whose Value
        // matches, or null.
        if (Item.Value == Value)
        {
            return Item;
        }
        else
        {
            if (Item.ChildItems.Count > 0)
            {
                foreach (MenuItem childItem in Item.ChildItems)
                {
                    MenuItem finItem = FindItem(childItem, Value);
                    if (finItem != null)
                    {
                        return finItem;
                    }
                }
            }
            return null;
        }
    }
    private void changeEnable(MenuItem Item, bool state)
    {
        // Walks up the parent chain applying state to each ancestor and stops at a root item.
        if (Item.Parent != null)
        {
            Item.Parent.Enabled = state;
            changeEnable(Item.Parent, state);
        }
    }
    #endregion
}

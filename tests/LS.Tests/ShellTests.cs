/*
 * Drives the running site through a cookie-keeping Browser and checks what its pages show: logging
 * in and being refused, the remembered-login cookie, the home page's task counts, the menu built
 * from group rights, the return to a page asked for before logging in, logging out, the error page
 * and the SOAP mail service. Each test starts a new Browser, so each has its own session. Test
 * users come from Db.NewUser, which gives every user the password "pw". Some tests insert rows
 * straight into the database and then read them back through the pages. Mail.Find checks the
 * messages the mail sink has written to disk.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Xunit;

namespace LS.Tests
{
    /// <summary>Log in, home page, menu and rights, log out, error page, mail service.</summary>
    public class ShellTests
    {
        [Fact]
        public void LogInShowsWelcomeAndOnlineCount()
        {
            Browser browser = new Browser();
            string html = browser.LogIn("admin", "admin");
            // LogIn follows redirects, so Url is the page the site finally landed on, not the page
            // the form was posted to.
            Assert.EndsWith("/Default.aspx", browser.Url);
            Assert.Contains("Welcome:Administrator", html);
            // The first digit must be 1 to 9, so a count of 0 fails the test.
            Assert.Matches("Current online: [1-9]", html);
        }

        [Fact]
        public void LogInRefusesUnknownWrongPasswordAndDisabledUsers()
        {
            Browser browser = new Browser();
            browser.Get("Login.aspx");
            // The page must carry the client-side validator for the user ID box, and the submit
            // button must call Page_ClientValidate before it posts.
            Assert.Contains("rfvUserID.controltovalidate = \"txtUserID\"", browser.Html);
            Assert.Matches("name=\"ibtnSubmit\"[^>]*onclick=\"if \\(typeof\\(Page_ClientValidate\\)", browser.Html);
            // A Guid in the ID makes sure no such user exists.
            browser.LogIn("nobody-" + Guid.NewGuid(), "x");
            Assert.Equal("This user ID does not exist.", browser.Text("lblMessage"));
            // The Browser is still on Login.aspx, so LogIn posts the form it got back from the
            // refused attempt instead of loading a new one.
            browser.LogIn("admin", "wrong");
            Assert.Equal("The user ID and password do not match.", browser.Text("lblMessage"));
            // ls: 0 creates an account that exists and has the right password but has LS set to 0.
            browser.LogIn(Db.NewUser(2, ls: 0), "pw");
            Assert.Equal("This account is not enabled for the LS system.", browser.Text("lblMessage"));
            // After all three refusals the browser is still on the login page.
            Assert.EndsWith("/Login.aspx", browser.Url);
        }

        [Fact]
        public void RememberedCookieLogsInOnTheNextVisit()
        {
            string user = Db.NewUser(2);
            Browser first = new Browser();
            first.LogIn(user, "pw", remember: true);
            // The cookie is read from the shared container for the site root, the same place the
            // server set it.
            Cookie cookie = first.Cookies.GetCookies(new Uri(Browser.Root))["visitInfo"];
            Assert.NotNull(cookie);
            Assert.DoesNotContain(user, cookie.Value);
            Assert.DoesNotContain("Password", cookie.Value); // the password stays on the server

            Browser later = new Browser();
            // A second Browser gets only a copy of that cookie, so it has no session, and the
            // cookie alone must log it in.
            later.Cookies.Add(new Uri(Browser.Root), new Cookie("visitInfo", cookie.Value, "/"));
            string html = later.Get("Login.aspx");
            Assert.EndsWith("/Default.aspx", later.Url);
            // NewUser stores the name as "Name " followed by the ID, and that is the name the
            // welcome text shows.
            Assert.Contains("Welcome:Name " + user, html);

            // Asked to log in again (a refused page), the form shows, and the login goes on to that page.
            later.Get("Login.aspx?ReadCooke=" + Uri.EscapeDataString(Browser.Root + "UserManager/ChangeEmail.aspx"));
            // Even with the cookie, a request that carries ReadCooke shows the login form and does
            // not move on to Default.aspx.
            Assert.Contains("/Login.aspx?ReadCooke=", later.Url);
            // LogIn posts the form of the current ReadCooke page, because its Url contains
            // Login.aspx, so the query string goes with the post and the login then leads to
            // ChangeEmail.aspx.
            later.LogIn("admin", "admin");
            Assert.EndsWith("/UserManager/ChangeEmail.aspx", later.Url);
        }

        [Fact]
        public void HomePageListsPendingTasksPerStep()
        {
            string user = Db.NewUser(2);
            // Each line-stop ID is "T" plus 12 hex characters, 13 characters in all, so runs do
            // not collide.
            string fresh = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string redo = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            string later = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Two of the stops are at CurrState 3 and the third, later, is at CurrState 4.
            Db.Scalar("INSERT INTO L_StopInfoDetail (LineStopID, CurrState) VALUES (@p0, 3), (@p1, 3), (@p2, 4)", fresh, redo, later);
            // Each stop gets a type-4 task for the user, with TaskState 1 for fresh and later and
            // 2 for redo; @p3 is the fourth argument, the user.
            Db.Scalar("INSERT INTO L_TaskList (LineStopID, UserID, TaskType, TaskState) VALUES (@p0, @p3, 4, 1), (@p1, @p3, 4, 2), (@p2, @p3, 4, 1)", fresh, redo, later, user);

            Browser browser = new Browser();
            string html = browser.LogIn(user, "pw");
            // The state-1 link counts 1 even though two type-4 tasks have TaskState 1, so the task
            // whose stop is at CurrState 4 is not counted.
            Assert.Matches("Action/Analysis.aspx\\?state=1[^>]*>Reason Analysis</a><span[^>]*>1</span>", html);
            Assert.Matches("Action/Analysis.aspx\\?state=2[^>]*>Edit Reason Analysis</a><span[^>]*>1</span>", html);
            // With no task of its own, the Detail Fill link has no count span after it.
            Assert.DoesNotContain("Detail Fill</a><span", html);
        }

        [Fact]
        public void MenuEnablesTheGroupsRightsAndRefusesOtherPages()
        {
            Browser engineer = new Browser();
            string html = engineer.LogIn(Db.NewUser(2), "pw");
            Assert.Matches("href=\"Default.aspx\"[^>]*>Home</a>", html);
            Assert.Matches("href=\"UserManager/ChangeEmail.aspx\"[^>]*>Change Email</a>", html);
            Assert.DoesNotContain("href=\"UserManager/AccountManager.aspx\"", html);

            // ExecuteScalar returns the new GroupID through RETURNING; this group is given no
            // rights at all.
            int group = Convert.ToInt32(Db.Scalar("INSERT INTO L_UserGroup (GroupName) VALUES ('none') RETURNING GroupID"));
            Browser nobody = new Browser();
            html = nobody.LogIn(Db.NewUser(group), "pw");
            // A user whose group has no rights gets a page that points back to the login with
            // ReadCooke, and no action-task panel.
            Assert.Contains("Login.aspx?ReadCooke=", html);
            Assert.DoesNotContain("pnlActionTask", html);
        }

        [Fact]
        public void RequestWithoutSessionLogsInAndReturnsToThePage()
        {
            Browser browser = new Browser();
            // Without a session, the request is sent to Login.aspx and the page asked for, query
            // string included, is kept for after the login.
            browser.Get("Default.aspx?from=test");
            Assert.EndsWith("/Login.aspx", browser.Url);
            Assert.Equal("You must log in to reach the requested page.", browser.Text("lblMessage"));
            browser.LogIn("admin", "admin");
            Assert.EndsWith("/Default.aspx?from=test", browser.Url);

            // The page asked for is gone to once.
            browser.Get("Login.aspx");
            // Text returns null when the page has no lblMessage element, which shows the message
            // is gone.
            Assert.Null(browser.Text("lblMessage"));
            browser.LogIn("admin", "admin");
            Assert.EndsWith("/Default.aspx", browser.Url);
        }

        [Fact]
        public void LogOutClearsTheSession()
        {
            Browser browser = new Browser();
            browser.LogIn("admin", "admin", remember: true);
            // A null values dictionary posts only the page's hidden fields plus the logout button.
            browser.Post(null, "ibtnLogout");
            Assert.EndsWith("/LogOut.aspx", browser.Url);
            browser.Get("Default.aspx");
            Assert.EndsWith("/Login.aspx", browser.Url);
        }

        [Fact]
        public void UnhandledErrorShowsTheErrorPage()
        {
            Browser browser = new Browser();
            browser.Get("NoSuchPage.aspx");
            // A request for a page that does not exist is sent on to ErrorMessage.aspx with an err
            // query, and lblDetailError names the page that failed.
            Assert.Contains("/ErrorMessage.aspx?err=", browser.Url);
            Assert.Contains("NoSuchPage.aspx", browser.Text("lblDetailError"));

            // Opened directly, without an error, the page still shows.
            browser.Get("ErrorMessage.aspx");
            Assert.EndsWith("/ErrorMessage.aspx", browser.Url);
        }

        [Fact]
        public void SoapSendMailReachesTheMailServer()
        {
            string subject = "Soap " + Guid.NewGuid();
            // The SOAP 1.1 envelope carries a Guid in the subject, so Mail.Find picks out this
            // test's message and no other.
            string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<SendMail xmlns=\"http://tempuri.org/\"><From>admin@ls.example</From><FromName>admin</FromName><To>someone@ls.example</To>"
                + "<Subject>" + subject + "</Subject><Body>Hi</Body></SendMail></soap:Body></soap:Envelope>";
            // A plain WebClient is used here, with no cookies and no login, so the service is
            // called without a session.
            WebClient client = new WebClient();
            client.Headers["Content-Type"] = "text/xml; charset=utf-8";
            client.Headers["SOAPAction"] = "\"http://tempuri.org/SendMail\"";
            string response = client.UploadString(Browser.Root + "WebService.asmx", envelope);
            Assert.Contains("<SendMailResult>true</SendMailResult>", response);
            // Find polls the mail folder for up to 10 seconds, because the message reaches disk
            // after the call has already returned.
            string mail = Mail.Find(subject);
            Assert.NotNull(mail);
            Assert.Contains("To: someone@ls.example", mail);
        }
    }
}

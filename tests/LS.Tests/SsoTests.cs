/*
 * Checks sign-in through the SSO pages under stubs/sso, using SSO user IDs that are bound in the
 * stub's users.txt. Each test sends a new Browser to the stub's SignIn.ashx, and the redirects
 * that follow land on the site. The tests cover a bound user who gets a session, a barred user who
 * gets only a script, an unregistered user who is sent to the register page, and logging out
 * followed by a password login.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace LS.Tests
{
    /// <summary>Sign-in through the SSO stand-in (stubs/sso): bound, barred and unregistered SSO users, log out.</summary>
    public class SsoTests
    {
        // Bindings in stubs/sso/App_Data/users.txt.
        const string Admin = "11111111-1111-1111-1111-111111111111";
        const string Barred = "22222222-2222-2222-2222-222222222222";

        /// <summary>
        /// Redirects are followed, so the result is whatever the site finally returns after the SSO
        /// hand-off.
        /// </summary>
        static string ArriveFromSso(Browser browser, string ssoUser)
        {
            return browser.Get("stubs/sso/SignIn.ashx?user=" + ssoUser + "&ru=/Default.aspx");
        }

        [Fact]
        public void BoundSsoUserIsSignedInWithoutTheLoginPage()
        {
            Browser browser = new Browser();
            string html = ArriveFromSso(browser, Admin);
            Assert.EndsWith("/Default.aspx", browser.Url);
            Assert.Contains("Welcome:Administrator", html);
            // This user's session has the administrator's rights, as the Account Manager link
            // shows.
            Assert.Contains("href=\"UserManager/AccountManager.aspx\"", html);
        }

        [Fact]
        public void BarredSsoUserIsRefusedAndGetsNoSession()
        {
            Browser browser = new Browser();
            string html = ArriveFromSso(browser, Barred);
            // The whole response is just this script, with no page around it.
            Assert.Equal("<script type='text/javascript'>alert('当前用户不允许操作本系统。');history.back();</script>", html);
            // The later request gets the same script and no welcome, so no session was created.
            html = browser.Get("Default.aspx");
            Assert.Contains("history.back()", html);
            Assert.DoesNotContain("Welcome:", html);
        }

        [Fact]
        public void UnregisteredSsoUserIsSentToRegister()
        {
            Browser browser = new Browser();
            string html = ArriveFromSso(browser, Guid.NewGuid().ToString());
            Assert.Contains("alert('当前用户没有注册本系统，请注册。')", html);
            Assert.DoesNotContain("pnlActionTask", html);
            // The register address is read from the script's window.location.href assignment.
            string target = Regex.Match(html, "window.location.href='([^']*)'").Groups[1].Value;
            string page = Browser.Root + "Default.aspx";
            // Both ru and su hold the URL-encoded Default.aspx address, and re is 1.
            Assert.Equal(Browser.Root + "stubs/sso/Register.aspx?sn=LS&ru=" + HttpUtility.UrlEncode(page) + "&su=" + HttpUtility.UrlEncode(page) + "&re=1", target);
            browser.Get(target);
            // The register page writes each query value into the element with the same ID, which
            // is how the values are read back here.
            Assert.Equal("LS", browser.Text("sn"));
            Assert.Equal(page, browser.Text("ru"));
            Assert.Equal(page, browser.Text("su"));
            Assert.Equal("1", browser.Text("re"));
        }

        [Fact]
        public void SsoUserLogsOutAndThenLogsInWithPassword()
        {
            Browser browser = new Browser();
            ArriveFromSso(browser, Admin);
            browser.Post(null, "ibtnLogout");
            Assert.EndsWith("/LogOut.aspx", browser.Url);
            browser.Get("Default.aspx");
            Assert.EndsWith("/Login.aspx", browser.Url);
            // After logging out, the same Browser can log in with a password as a different user.
            string user = Db.NewUser(2);
            string html = browser.LogIn(user, "pw");
            Assert.EndsWith("/Default.aspx", browser.Url);
            Assert.Contains("Welcome:Name " + user, html);
        }
    }
}

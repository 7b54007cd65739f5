/*
 * Shared helpers for the site tests. Browser acts as a browser for ASP.NET WebForms pages: every
 * request goes through Send, which keeps cookies, follows redirects and sets Url and Html, and
 * Post builds its form from the Html of the last page. Post therefore needs a page loaded first by
 * Get, LogIn or an earlier Post. Db runs single SQL statements against the site's PostgreSQL
 * database to set up data and to check the result. Mail reads the .eml files that the SMTP sink
 * writes under run/mail and polls until a message turns up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Npgsql;

namespace LS.Tests
{
    /// <summary>
    /// A browser for WebForms pages of the running site: keeps cookies, reads a page's hidden
    /// fields and control names, and posts back with control values and the clicked button.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// Send resolves every relative path against this root.
        /// </summary>
        public const string Root = "http://127.0.0.1:8080/";
        /// <summary>
        /// Every request from this Browser shares this container, so the session and any
        /// remembered-login cookie carry over from one call to the next.
        /// </summary>
        public CookieContainer Cookies = new CookieContainer();
        /// <summary>
        /// The final URL after redirects, set only by Send.
        /// </summary>
        public string Url { get; private set; }
        public string Html { get; private set; }

        public string Get(string path)
        {
            return Send(path, null, null);
        }

        /// <summary>
        /// Posts the current page back. Keys of values are control IDs (or full names); button is
        /// the clicked control's ID (an image button sends .x/.y). With asyncPanel, the post is an
        /// UpdatePanel's partial postback and Html holds the delta (errors as "|error|500|...").
        /// </summary>
        public string Post(IDictionary<string, string> values, string button, string asyncPanel = null)
        {
            // The form starts from the current page's hidden fields (view state, event target and
            // so on), so the page must already be loaded.
            Dictionary<string, string> form = HiddenFields();
            foreach (KeyValuePair<string, string> value in values ?? new Dictionary<string, string>())
            {
                // A supplied value replaces any hidden field of the same name, so a caller can set
                // __EVENTTARGET this way.
                form[Name(value.Key)] = value.Value;
            }
            if (button != null)
            {
                string name = Name(button);
                // The name can come before or after type="image" inside the tag, so both orders
                // are tried.
                if (Regex.IsMatch(Html, "name=\"" + Regex.Escape(name) + "\"[^>]*type=\"image\"|type=\"image\"[^>]*name=\"" + Regex.Escape(name) + "\""))
                {
                    // An image button is told apart by click coordinates, not by a value, so any
                    // point will do.
                    form[name + ".x"] = "1";
                    form[name + ".y"] = "1";
                }
                else
                {
                    // Other buttons post their own value attribute; if no value is found,
                    // Groups[1].Value is empty and the name is sent with an empty value.
                    form[name] = Regex.Match(Html, "name=\"" + Regex.Escape(name) + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;
                }
            }
            Dictionary<string, string> headers = null;
            if (asyncPanel != null)
            {
                // The name of the script manager is read from the page's PageRequestManager set-up
                // call.
                string manager = Regex.Match(Html, "Sys.WebForms.PageRequestManager._initialize\\('([^']+)'").Groups[1].Value;
                // The manager field tells the server which panel is updating and which control set
                // it off, for example
                // "ctl00$ContentPlaceHolder1$uplAuth|ctl00$ContentPlaceHolder1$btnUpdate".
                form[manager] = Name(asyncPanel) + "|" + Name(button);
                form["__ASYNCPOST"] = "true";
                // Without this header the server would answer with a full page instead of a delta.
                headers = new Dictionary<string, string> { { "X-MicrosoftAjax", "Delta=true" } };
            }
            // Keys and values are URL-encoded one by one, so the '$' in control names is sent as
            // %24.
            string body = string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            // The form action is HTML-encoded in the page (for example &amp; in a query), so it is
            // decoded and then resolved against the current Url, which keeps a query such as
            // ReadCooke.
            string action = HttpUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            string html = Send(new Uri(new Uri(Url), action).ToString(), body, headers);
            return html;
        }

        /// <summary>Control values from ID, value pairs.</summary>
        public static Dictionary<string, string> Values(params string[] pairs)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            // The pairs alternate ID and value, so the array must have an even length; if an ID
            // appears twice, the later value wins.
            for (int i = 0; i < pairs.Length; i += 2)
            {
                values[pairs[i]] = pairs[i + 1];
            }
            return values;
        }

        /// <summary>The full name of the control with this ID (or name) on the current page.</summary>
        public string Name(string id)
        {
            // Names are checked in the order they appear in the page, and the first one that fits
            // is returned.
            foreach (Match m in Regex.Matches(Html, "name=\"([^\"]+)\""))
            {
                string name = HttpUtility.HtmlDecode(m.Groups[1].Value);
                // WebForms builds names like "ctl00$ContentPlaceHolder1$txtUserID", so the ID
                // "txtUserID" matches on its "$" suffix.
                if (name == id || name.EndsWith("$" + id))
                {
                    return name;
                }
            }
            // If nothing matches, the ID itself is used, which lets callers pass names such as
            // __EVENTTARGET or a name that is already full.
            return id;
        }

        public Dictionary<string, string> HiddenFields()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // This only finds hidden inputs whose attributes come in the exact order type, name,
            // id, value.
            foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            }
            return fields;
        }

        /// <summary>The HTML-decoded inner text of the element with this ID.</summary>
        public string Text(string id)
        {
            // The optional prefix ending in "_" matches client IDs such as
            // "ctl00_ContentPlaceHolder1_lblMessage". The lazy match stops at the first "</", so
            // only text before any nested element is returned.
            Match m = Regex.Match(Html, "id=\"([^\"]*_)?" + Regex.Escape(id) + "\"[^>]*>(.*?)</", RegexOptions.Singleline);
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[2].Value) : null;
        }

        private string Send(string url, string body, Dictionary<string, string> headers)
        {
            // Both relative paths and absolute URLs work, because an absolute url replaces the
            // root.
            Uri uri = new Uri(new Uri(Root), url);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.CookieContainer = Cookies;
            // With redirects followed automatically, ResponseUri is the last page reached.
            request.AllowAutoRedirect = true;
            request.UserAgent = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    request.Headers[header.Key] = header.Value;
                }
            }
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e) when (e.Response != null)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string html = reader.ReadToEnd();
                // Only an async post (headers set) can receive a delta with a pageRedirect entry;
                // any other response becomes the current page.
                if (headers == null || !html.Contains("|pageRedirect|"))
                {
                    Url = response.ResponseUri.ToString();
                    Html = html;
                    return html;
                }
                // The delta is stored in Html before the redirect is followed.
                Html = html;
                // The redirect target sits between "|pageRedirect||" and the next "|",
                // URL-encoded. It is resolved against the response URI and fetched with a GET,
                // which sets Url and Html to the page it ends on.
                string target = HttpUtility.UrlDecode(Regex.Match(html, "\\|pageRedirect\\|\\|([^|]*)\\|").Groups[1].Value);
                return Send(new Uri(response.ResponseUri, target).ToString(), null, null);
            }
        }

        /// <summary>Logs in through Login.aspx and returns the page landed on.</summary>
        public string LogIn(string userID, string password, bool remember = false)
        {
            // A new login page is loaded only when no page is loaded yet or the current one is not
            // the login page. Otherwise the current form is posted again, with its query string.
            if (Html == null || !Url.Contains("Login.aspx"))
            {
                Get("Login.aspx");
            }
            Dictionary<string, string> values = new Dictionary<string, string> { { "txtUserID", userID }, { "txtPassword", password } };
            if (remember)
            {
                // "on" is the value a checked checkbox posts.
                values["chkCreateCookie"] = "on";
            }
            return Post(values, "ibtnSubmit");
        }
    }

    /// <summary>The site's database, for arranging test data.</summary>
    public static class Db
    {
        public const string ConnectionString = "Host=127.0.0.1;Username=ls;Password=ls;Database=ls";

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ConnectionString))
            {
                connection.Open();
                NpgsqlCommand command = new NpgsqlCommand(sql, connection);
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                }
                // ExecuteScalar returns the first column of the first row, or null when there are
                // no rows, which the tests use to check that a row was deleted.
                return command.ExecuteScalar();
            }
        }

        public static string Unique(string prefix)
        {
            // The prefix is followed by 10 hex characters of a new Guid, for example "Dept "
            // followed by ten hex characters.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>A new user of the group, password "pw"; returns its ID.</summary>
        public static string NewUser(int groupID, int ls = 1, string email = null)
        {
            // The ID is "u" plus 10 hex characters; every user is put in department 1, and the
            // e-mail address is built from the ID unless one is given.
            string id = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            Scalar("INSERT INTO L_UserInfo (UserID, UserName, Password, GroupID, DeptID, Email, LS) VALUES (@p0, @p1, 'pw', @p2, 1, @p3, @p4)",
                id, "Name " + id, groupID, email ?? id + "@ls.example", ls);
            return id;
        }
    }

    /// <summary>The messages the SMTP sink received.</summary>
    public static class Mail
    {
        /// <summary>
        /// Set once, when the class is first used, from the folder that holds start.sh.
        /// </summary>
        public static string Folder = Path.Combine(FindRoot(), "run", "mail");

        public static string[] All()
        {
            // Files are sorted by name before they are read, so the order of results does not
            // depend on the file system.
            return Directory.GetFiles(Folder, "*.eml").OrderBy(f => f).Select(File.ReadAllText).ToArray();
        }

        /// <summary>Waits up to seconds for a message containing text.</summary>
        public static string Find(string text, int seconds = 10)
        {
            // The folder is polled 4 times a second: the default of 10 seconds gives 40 tries, and
            // seconds = 1 gives 4 tries, about one second.
            for (int i = 0; i < seconds * 4; i++)
            {
                string found = All().FirstOrDefault(m => m.Contains(text));
                if (found != null)
                {
                    return found;
                }
                System.Threading.Thread.Sleep(250);
            }
            return null;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until it reaches the folder that holds
            // start.sh.
            while (dir != null && !File.Exists(Path.Combine(dir, "start.sh")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }
    }
}

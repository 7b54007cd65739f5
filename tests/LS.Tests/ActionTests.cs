/*
 * Runs the line-stop action pages end to end with a logged-in Browser against the database. Each
 * test seeds a stop with Stop, which inserts the stop row, one stop reason and one task row per
 * role, then opens a page with Steps.As, selects a grid row with Steps.Select and posts the form.
 * Results are checked three ways: the page's message label or HTML, rows read back with Db.Scalar,
 * and sent mail found through Steps.MailTo. Stop.ID is random per instance, so tests do not see
 * each other's rows. AddAnalysis and AddPrevent write later workflow stages straight into the
 * tables, so a test can start in the middle of the workflow.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace LS.Tests
{
    /// <summary>
    /// A line stop as TeamBuild leaves it (one stop reason and a member of each task type), and the
    /// page actions the action-step tests share.
    /// </summary>
    public class Stop
    {
        /// <summary>
        /// Random 13-character ID, "T" plus 12 hex digits, so each Stop has its own rows; every
        /// insert and query in this class filters on it.
        /// </summary>
        public readonly string ID = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
        /// <summary>
        /// One fresh user per role, each created with the argument 2 as given; the constructor ties
        /// each one to its own TaskType.
        /// </summary>
        public readonly string Leader = Db.NewUser(2), Worker = Db.NewUser(2), Analyst = Db.NewUser(2), Preventer = Db.NewUser(2), Tracker = Db.NewUser(2);

        public Stop(int currState, int stopReasonID = 3)
        {
            Db.Scalar("INSERT INTO L_StopInfoDetail (LineStopID, CurrState) VALUES (@p0, @p1)", ID, currState);
            Db.Scalar("INSERT INTO L_StopReasonMemo (LineStopID, StopReasonID, StopReasonMemo) VALUES (@p0, @p1, 'belt torn')", ID, stopReasonID);
            Db.Scalar("INSERT INTO L_TaskList (LineStopID, UserID, TaskType) VALUES (@p0, @p1, 2), (@p0, @p2, 3), (@p0, @p3, 4), (@p0, @p4, 5), (@p0, @p5, 6)",
                ID, Leader, Worker, Analyst, Preventer, Tracker);
        }

        public int CurrState
        {
            // Read from the database on each access, so an assert made after a page post sees what
            // the page wrote, not a cached value.
            get { return (int)Db.Scalar("SELECT CurrState FROM L_StopInfoDetail WHERE LineStopID = @p0", ID); }
        }

        /// <summary>An analysis (state 0 open, 2 returned) filed under a new category; returns its ID.</summary>
        public int AddAnalysis(int reason = 3, int state = 0)
        {
            // RETURNING hands back the generated AnalysisID as the single value Db.Scalar returns.
            // The Analyst is stored as the updater, and the content is always 'belt worn'.
            int id = (int)Db.Scalar("INSERT INTO L_Analysis (LineStopID, StopReasonID, AnalysisContent, UpdaterID, State) VALUES (@p0, @p1, 'belt worn', @p2, @p3)"
                + " RETURNING AnalysisID", ID, reason, Analyst, state);
            // Each call creates a fresh category under the same reason and links it.
            // AnalysisEditThatOnlyAddsACategoryChecksItsReason deletes that category again so the
            // analysis starts from a different one.
            Db.Scalar("INSERT INTO L_AnalysisTypeLink VALUES (@p0, @p1)", id, Steps.NewType("L_AnalysisType", "AnalysisTypeName", reason));
            return id;
        }

        /// <summary>The analysis's measure, filed under a new category, with a sign-off expected on the date.</summary>
        public int AddPrevent(int analysisID, string expected, bool finished = false)
        {
            // INSERT ... SELECT copies LineStopID and StopReasonID from the analysis row, so the
            // measure carries its analysis's stop and reason. The Preventer is stored as its
            // updater.
            int id = (int)Db.Scalar("INSERT INTO L_Prevent (LineStopID, StopReasonID, AnalysisID, PreventContent, UpdaterID) SELECT LineStopID, StopReasonID,"
                + " AnalysisID, 'check belts weekly', @p1 FROM L_Analysis WHERE AnalysisID = @p0 RETURNING PreventID", analysisID, Preventer);
            // The measure's category is created under reason 3, whatever the analysis's reason is.
            Db.Scalar("INSERT INTO L_PreventTypeLink VALUES (@p0, @p1)", id, Steps.NewType("L_PreventType", "PreventTypeName", 3));
            // @p2 is sent as text and cast to date by the database, so expected must be a date
            // string such as "2030-01-01". FinishedDate gets the current time only when finished
            // is true; the CASE has no ELSE, so otherwise it stays null.
            Db.Scalar("INSERT INTO L_FinishedDate (PreventID, UserID, PreFinishedDate, FinishedDate) VALUES (@p0, @p1, CAST(@p2 AS date), CASE WHEN @p3 THEN now() END)",
                id, Preventer, expected, finished);
            return id;
        }
    }

    public static class Steps
    {
        /// <summary>
        /// Every test user's password is "pw"; page is a path relative to the site, such as
        /// "Default.aspx".
        /// </summary>
        public static Browser As(string user, string page)
        {
            Browser browser = new Browser();
            browser.LogIn(user, "pw");
            browser.Get(page);
            return browser;
        }

        /// <summary>A new category of the stop reason (-1: general); returns its ID.</summary>
        public static int NewType(string table, string nameColumn, int reason, string name = null)
        {
            // The ID column comes from the table name minus its first two characters:
            // "L_AnalysisType" returns AnalysisTypeID. Without a name it makes a unique one, "Cat
            // " plus 8 hex digits, so Steps.Box can match that label and no other.
            return (int)Db.Scalar("INSERT INTO " + table + " (" + nameColumn + ", StopReasonID) VALUES (@p0, @p1) RETURNING " + table.Substring(2) + "ID",
                name ?? "Cat " + Guid.NewGuid().ToString("N").Substring(0, 8), reason);
        }

        /// <summary>Selects a row of a grid, as its Select link does (with asyncPanel, as the browser does it).</summary>
        public static string Select(Browser browser, string grid, int row = 0, string asyncPanel = null)
        {
            // The Select link's quotes are encoded as &#39; in the HTML. For grid "gvRound" and
            // row 0 this matches __doPostBack(&#39;…$gvRound&#39;,&#39;Select$0&#39; and captures
            // the full control name. An empty capture means the grid or row is not on the page,
            // which fails the test at once.
            string target = Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*\\$" + grid + ")&#39;,&#39;Select\\$" + row + "&#39;").Groups[1].Value;
            Assert.NotEqual("", target);
            // Posts as the link would, with __EVENTTARGET and __EVENTARGUMENT and no button. The
            // response then becomes the browser's page, which later Html checks and Box lookups
            // read.
            return browser.Post(Browser.Values("__EVENTTARGET", target, "__EVENTARGUMENT", "Select$" + row), null, asyncPanel);
        }

        /// <summary>The name of the category check box with this label.</summary>
        public static string Box(Browser browser, string label)
        {
            // Finds a check box input followed straight away by its label and returns the input's
            // name attribute. The label is regex-escaped so it matches literally. No match gives
            // an empty string.
            return Regex.Match(browser.Html, "name=\"([^\"]+)\"[^>]*/><label for=\"[^\"]*\">" + Regex.Escape(label) + "</label>").Groups[1].Value;
        }

        public static string TypeName(string table, int id)
        {
            // Both column names come from the table name minus its first two characters:
            // "L_PreventType" reads PreventTypeName by PreventTypeID.
            return (string)Db.Scalar("SELECT " + table.Substring(2) + "Name FROM " + table + " WHERE " + table.Substring(2) + "ID = @p0", id);
        }

        /// <summary>The message that has both texts, with its envelope recipients, or null.</summary>
        public static string MailTo(string text, string subject)
        {
            // Fails the test if no mail has the subject, or if the message lacks text anywhere in
            // it. The text can be a link or an address, because the whole message is searched.
            string mail = Mail.Find(subject);
            Assert.NotNull(mail);
            Assert.Contains(text, mail);
            // The X-Envelope-To header value up to the line end; empty if the message has no such
            // header.
            return Regex.Match(mail, "X-Envelope-To: ([^\\r\\n]*)").Groups[1].Value;
        }

        public static string Decoded(Browser browser)
        {
            // Turns entities back into characters, so messages with apostrophes or other escaped
            // characters can be matched as plain text.
            return WebUtility.HtmlDecode(browser.Html);
        }

        /// <summary>Posts the Attachment pop-up's upload form with a file, as a multipart form.</summary>
        public static string Upload(Browser browser, string fileName, string content)
        {
            // A random boundary makes a clash with the field values or the file content unlikely.
            string boundary = "----ls" + Guid.NewGuid().ToString("N");
            StringBuilder body = new StringBuilder();
            // Starts from the page's hidden fields, so the post carries the page state the page
            // posted back. Adding the upload button's name with its caption makes the page handle
            // the post as that button's click.
            Dictionary<string, string> fields = browser.HiddenFields();
            fields[browser.Name("btnUpload")] = "Upload";
            foreach (KeyValuePair<string, string> field in fields)
            {
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
            }
            // The file part comes last and is closed by the final boundary with two trailing
            // dashes. fileName goes into the header as given, so a test can send a name with path
            // parts such as "..\\..\\report.txt".
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + browser.Name("fu") + "\"; filename=\"" + fileName
                + "\"\r\nContent-Type: text/plain\r\n\r\n" + content + "\r\n--" + boundary + "--\r\n");
            // The form's action is HTML-encoded in the page, for example &amp; in its query, so it
            // is decoded first and then resolved against the current page's URL.
            string action = WebUtility.HtmlDecode(Regex.Match(browser.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(browser.Url), action));
            // Uses the browser's cookie container, so the upload is made as the logged-in user.
            request.CookieContainer = browser.Cookies;
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            // UTF-8 keeps non-ASCII content, such as the "°" in the attachment test, intact for
            // the later download comparison.
            byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(bytes, 0, bytes.Length);
            }
            // Returns the raw response body and leaves browser untouched, so later steps still
            // work on the page that was current before the upload.
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }

    /// <summary>Work-around, analysis, correction and prevention, attachments.</summary>
    public class ActionTests
    {
        [Fact]
        public void WorkAroundIsRecordedEditedAndMailsThePreventionMembers()
        {
            // At CurrState 2, Default.aspx links the Worker to the work-around page. Saving a
            // work-around moves the stop to 3 and mails the Preventer.
            Stop stop = new Stop(2);
            Browser worker = Steps.As(stop.Worker, "Default.aspx");
            Assert.Contains("Action/Round.aspx?state=1", worker.Html);
            worker.Get("Action/Round.aspx?lineStopID=" + stop.ID);
            Assert.Contains("Fill Work Around", worker.Html);
            // Selecting the row puts the stop's ID into a page script variable, which is checked
            // before the text is posted.
            Steps.Select(worker, "gvRound");
            Assert.Contains("var gvRound = { SelectedValue: '" + stop.ID + "' };", worker.Html);
            // InsertButton is the fill path. The second half of this test uses UpdateButton on the
            // same row once a work-around row exists.
            worker.Post(Browser.Values("RoundContentTextBox", "restarted the belt"), "InsertButton");
            Assert.Equal("Saved successfully.", worker.Text("lblMessage"));
            Assert.Contains("Attachment.aspx?lineStopID=" + stop.ID + "&step=3&state=1", worker.Html);
            Assert.Equal(3, stop.CurrState);
            // The subject is matched exactly as the page builds it, with the ID running straight
            // into the text. The Equal checks that the Preventer is the only envelope recipient.
            string to = Steps.MailTo("/Action/Prevent.aspx?lineStopID=" + stop.ID, "LineStopID:" + stop.ID + "analysis and work around have been completed");
            Assert.Equal(stop.Preventer + "@ls.example", to);

            // Once a work-around row exists the page is in edit mode. An update replaces the
            // stored text and leaves CurrState at 3.
            worker.Get("Action/Round.aspx?lineStopID=" + stop.ID);
            Assert.Contains("Edit Work Around", worker.Html);
            Steps.Select(worker, "gvRound");
            worker.Post(Browser.Values("RoundContentTextBox", "replaced the belt"), "UpdateButton");
            Assert.Equal("Modified successfully.", worker.Text("lblMessage"));
            Assert.Equal("replaced the belt", Db.Scalar("SELECT RoundContent FROM L_Round WHERE LineStopID = @p0", stop.ID));
            Assert.Equal(3, stop.CurrState);
        }

        [Fact]
        public void WorkAroundEditMailsWhomTheStopHasReachedAndRefusesNoChange()
        {
            // At CurrState 5 with a work-around already stored, a change is mailed to the
            // Preventer and the Tracker.
            Stop stop = new Stop(5);
            Db.Scalar("INSERT INTO L_Round (LineStopID, RoundContent, UpdaterID) VALUES (@p0, 'restarted', @p1)", stop.ID, stop.Worker);
            Browser worker = Steps.As(stop.Worker, "Action/Round.aspx?lineStopID=" + stop.ID);
            // The text area shows the stored text as it is (the browser drops one line break after the tag).
            Steps.Select(worker, "gvRound", asyncPanel: "UpdatePanel1");
            // The pattern allows exactly one line break, with or without \r, between the tag and
            // the stored text.
            Assert.Matches("RoundContentTextBox\"[^>]*>\\r?\\nrestarted</textarea>", worker.Html);
            worker.Get("Action/Round.aspx?lineStopID=" + stop.ID);
            Steps.Select(worker, "gvRound");
            worker.Post(Browser.Values("RoundContentTextBox", "restarted twice"), "UpdateButton");
            string subject = "LineStopID:" + stop.ID + " work around has been modified";
            // The link text is the Prevent page path with an empty ID, so it matches the link for
            // any stop; the recipients come from X-Envelope-To.
            Assert.Contains(stop.Preventer + "@ls.example", Steps.MailTo("/Action/Prevent.aspx?lineStopID=", subject));
            Assert.NotNull(Mail.Find(stop.Tracker + "@ls.example"));

            // Posting the same text a second time is refused with a message instead of being
            // saved.
            Steps.Select(worker, "gvRound");
            worker.Post(Browser.Values("RoundContentTextBox", "restarted twice"), "UpdateButton");
            Assert.Contains("Nothing was changed.", Steps.Decoded(worker));
        }

        [Fact]
        public void SearchWithoutHitAndAStopOfNoTaskShowMessages()
        {
            Stop stop = new Stop(2);
            // A new user with no task on the stop. Searching for the stop finds nothing and shows
            // no Select link, and opening it by ID says there is no task.
            Browser other = Steps.As(Db.NewUser(2), "Action/Round.aspx");
            other.Post(Browser.Values("txtSearch", stop.ID), "imgSearch");
            Assert.Equal("No pending line stop was found.", other.Text("lblMessage"));
            Assert.DoesNotContain("Select$0", other.Html);
            other.Get("Action/Round.aspx?lineStopID=" + stop.ID);
            Assert.Equal("You have no pending task on this line stop.", other.Text("lblMessage"));
        }

        [Fact]
        public void AnalysisTakesExactlyOneCategoryOfItsReasonAndMovesTheStopOn()
        {
            Stop stop = new Stop(3);
            Db.Scalar("INSERT INTO L_Round (LineStopID, RoundContent, UpdaterID) VALUES (@p0, 'restarted', @p1)", stop.ID, stop.Worker);
            // Three categories: one under the stop's reason 3, one general (-1) and one under
            // reason 4. Only the first two are offered. Ticking both is too many and ticking none
            // is too few.
            string own = Steps.TypeName("L_AnalysisType", Steps.NewType("L_AnalysisType", "AnalysisTypeName", 3));
            string general = Steps.TypeName("L_AnalysisType", Steps.NewType("L_AnalysisType", "AnalysisTypeName", -1));
            string foreign = Steps.TypeName("L_AnalysisType", Steps.NewType("L_AnalysisType", "AnalysisTypeName", 4));
            Browser analyst = Steps.As(stop.Analyst, "Action/Analysis.aspx?lineStopID=" + stop.ID);
            Steps.Select(analyst, "gvAnalysis");
            Assert.DoesNotContain(foreign, analyst.Html);
            // Box reads check box names from the current page, so it only works after Select has
            // rendered the form.
            analyst.Post(Browser.Values("AnalysisContentTextBox", "worn", Steps.Box(analyst, own), "on", Steps.Box(analyst, general), "on"), "InsertButton");
            Assert.Contains("Too many analysis categories are selected: choose 1.", Steps.Decoded(analyst));

            // Each refused post is followed by a fresh GET and Select, so the form is rendered
            // anew before the next try.
            analyst.Get("Action/Analysis.aspx?lineStopID=" + stop.ID);
            Steps.Select(analyst, "gvAnalysis");
            analyst.Post(Browser.Values("AnalysisContentTextBox", "worn"), "InsertButton");
            Assert.Contains("Too few analysis categories are selected.", Steps.Decoded(analyst));
            // Refused posts leave the stop at 3. Only the valid post moves it to 4 and writes
            // exactly one analysis row.
            Assert.Equal(3, stop.CurrState);

            analyst.Get("Action/Analysis.aspx?lineStopID=" + stop.ID);
            Assert.Contains("Fill Analysis", analyst.Html);
            Steps.Select(analyst, "gvAnalysis");
            analyst.Post(Browser.Values("AnalysisContentTextBox", "the belt is worn", Steps.Box(analyst, own), "on"), "InsertButton");
            Assert.Equal("Saved successfully.", analyst.Text("lblMessage"));
            Assert.Equal(4, stop.CurrState);
            // COUNT(*) comes back from PostgreSQL as bigint, hence the long 1L.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_Analysis WHERE LineStopID = @p0", stop.ID));
            // The subject is matched as the page builds it, with its two spaces and trailing
            // comma.
            string to = Steps.MailTo("the belt is worn", "LineStopID:" + stop.ID + "  analysis and work around have been completed,");
            Assert.Equal(stop.Preventer + "@ls.example", to);
        }

        [Fact]
        public void AnalysisIsEditedAndRedoneAsANewVersion()
        {
            // At CurrState 4 with an open analysis the page is in edit mode. The update sets the
            // content and swaps the category for the general one.
            Stop stop = new Stop(4);
            Db.Scalar("INSERT INTO L_Round (LineStopID, RoundContent, UpdaterID) VALUES (@p0, 'restarted', @p1)", stop.ID, stop.Worker);
            int analysis = stop.AddAnalysis();
            string other = Steps.TypeName("L_AnalysisType", Steps.NewType("L_AnalysisType", "AnalysisTypeName", -1));
            Browser analyst = Steps.As(stop.Analyst, "Action/Analysis.aspx?lineStopID=" + stop.ID);
            Assert.Contains("Edit Analysis", analyst.Html);
            Steps.Select(analyst, "gvAnalysis");
            analyst.Post(Browser.Values("AnalysisContentTextBox", "belt worn by a burr", Steps.Box(analyst, other), "on"), "UpdateButton");
            Assert.Equal("Modified successfully.", analyst.Text("lblMessage"));
            // Reads the category name linked to the analysis; after the update it is the general
            // category.
            Assert.Equal(other, Db.Scalar("SELECT t.AnalysisTypeName FROM L_AnalysisTypeLink k JOIN L_AnalysisType t USING (AnalysisTypeID) WHERE k.AnalysisID = @p0", analysis));
            Steps.MailTo(stop.Preventer + "@ls.example", "LineStopID:" + stop.ID + "  analysis has been modified");

            // Marks the analysis returned (State 2) and puts the stop back at 3, which switches
            // the page to redo mode with the last text filled in.
            Db.Scalar("UPDATE L_Analysis SET State = 2 WHERE AnalysisID = @p0; UPDATE L_StopInfoDetail SET CurrState = 3 WHERE LineStopID = @p1", analysis, stop.ID);
            analyst.Get("Action/Analysis.aspx?lineStopID=" + stop.ID);
            Assert.Contains("Redo Analysis", analyst.Html);
            Steps.Select(analyst, "gvAnalysis");
            Assert.Contains("belt worn by a burr</textarea>", analyst.Html);
            // Redo inserts a new row instead of updating the old one: the new open row has
            // HistoryVersion 2, and the stop moves back to 4.
            analyst.Post(Browser.Values("AnalysisContentTextBox", "a burr on the pulley", Steps.Box(analyst, other), "on"), "InsertButton");
            Assert.Equal(2, Db.Scalar("SELECT MAX(HistoryVersion) FROM L_Analysis WHERE LineStopID = @p0 AND State = 0", stop.ID));
            Assert.Equal(4, stop.CurrState);
            Steps.MailTo("a burr on the pulley", "LineStopID:" + stop.ID + "  analysis has been redo,");
        }

        [Fact]
        public void AnalysisEditThatOnlyAddsACategoryChecksItsReason()
        {
            Stop stop = new Stop(4);
            int analysis = stop.AddAnalysis();
            // Removes the category AddAnalysis linked, so the general category created next is the
            // one the edit adds.
            Db.Scalar("DELETE FROM L_AnalysisType WHERE AnalysisTypeID IN (SELECT AnalysisTypeID FROM L_AnalysisTypeLink WHERE AnalysisID = @p0)", analysis);
            int moved = Steps.NewType("L_AnalysisType", "AnalysisTypeName", -1);
            Browser analyst = Steps.As(stop.Analyst, "Action/Analysis.aspx?lineStopID=" + stop.ID);
            Steps.Select(analyst, "gvAnalysis");
            // The box name is read while the category is still general, so the page offers it.
            string box = Steps.Box(analyst, Steps.TypeName("L_AnalysisType", moved));
            // Meanwhile the category is filed under another stop reason.
            Db.Scalar("UPDATE L_AnalysisType SET StopReasonID = 4 WHERE AnalysisTypeID = @p0", moved);
            analyst.Post(Browser.Values("AnalysisContentTextBox", "belt worn", box, "on"), "UpdateButton");
            Assert.Contains("This category change is not allowed.", Steps.Decoded(analyst));
            // No link row was written for the moved category.
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_AnalysisTypeLink WHERE AnalysisID = @p0 AND AnalysisTypeID = @p1", analysis, moved));
        }

        [Fact]
        public void MeasureIsRecordedWithItsExpectedDateAndEdited()
        {
            Stop stop = new Stop(4);
            stop.AddAnalysis();
            string type = Steps.TypeName("L_PreventType", Steps.NewType("L_PreventType", "PreventTypeName", 3));
            Browser preventer = Steps.As(stop.Preventer, "Action/Prevent.aspx?lineStopID=" + stop.ID);
            Steps.Select(preventer, "gvPrevent");
            // TextBox3 holds the expected finish date. "next week" is not a date, so nothing is
            // inserted. The ISO date posted next is stored as PreFinishedDate.
            preventer.Post(Browser.Values("PreventContentTextBox", "check belts weekly", Steps.Box(preventer, type), "on", "TextBox3", "next week"), "InsertButton");
            Assert.Equal("Please fill in a valid expected finish date.", preventer.Text("lblMessage"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_Prevent WHERE LineStopID = @p0", stop.ID));
            preventer.Post(Browser.Values("PreventContentTextBox", "check belts weekly", Steps.Box(preventer, type), "on", "TextBox3", "2030-01-15"), "InsertButton");
            Assert.Equal("插入成功，请按时完成登记", preventer.Text("lblMessage"));
            Assert.Equal(new DateTime(2030, 1, 15), Db.Scalar("SELECT f.PreFinishedDate FROM L_FinishedDate f JOIN L_Prevent p USING (PreventID) WHERE p.LineStopID = @p0", stop.ID));
            // A measure that is not marked implemented leaves the stop at 4.
            Assert.Equal(4, stop.CurrState);

            // A second Preventer (TaskType 5) sees the measure in edit mode. btnED stores their
            // own expected date in an L_FinishedDate row under their user, and their content
            // update makes them the UpdaterID.
            string second = Db.NewUser(2);
            Db.Scalar("INSERT INTO L_TaskList (LineStopID, UserID, TaskType) VALUES (@p0, @p1, 5)", stop.ID, second);
            Browser other = Steps.As(second, "Action/Prevent.aspx?lineStopID=" + stop.ID);
            Steps.Select(other, "gvPrevent");
            Assert.Contains("Edit Correction and Prevention", other.Html);
            other.Post(Browser.Values("txtED", "2030-02-01"), "btnED");
            Assert.Equal("完工登记预计时间已填写，请按时填写完工登记", other.Text("lblMessage"));
            Assert.Equal(new DateTime(2030, 2, 1), Db.Scalar("SELECT PreFinishedDate FROM L_FinishedDate WHERE UserID = @p0", second));
            Steps.Select(other, "gvPrevent");
            other.Post(Browser.Values("PreventContentTextBox", "check belts daily", Steps.Box(other, type), "on"), "UpdateButton");
            Assert.Equal(second, Db.Scalar("SELECT UpdaterID FROM L_Prevent WHERE LineStopID = @p0 AND PreventContent = 'check belts daily'", stop.ID));
        }

        [Fact]
        public void AnImplementedLastMeasureMovesTheStopToTheTrackers()
        {
            Stop stop = new Stop(4);
            stop.AddAnalysis();
            string type = Steps.TypeName("L_PreventType", Steps.NewType("L_PreventType", "PreventTypeName", -1));
            Browser preventer = Steps.As(stop.Preventer, "Action/Prevent.aspx?lineStopID=" + stop.ID);
            Steps.Select(preventer, "gvPrevent");
            // Ticking ckOK marks the measure implemented. As the stop's only measure it moves the
            // stop to 5 and mails the Tracker a link to the effect-tracking page.
            preventer.Post(Browser.Values("PreventContentTextBox", "new belt type", Steps.Box(preventer, type), "on", "TextBox3", "2030-01-15", "ckOK", "on"), "InsertButton");
            Assert.Equal("Saved successfully.", preventer.Text("lblMessage"));
            Assert.Equal(5, stop.CurrState);
            string to = Steps.MailTo("/EffectTrack/EffectTrack.aspx?lineStopID=" + stop.ID, "LineStopID:" + stop.ID + " correction and prevention has been completed,");
            Assert.Equal(stop.Tracker + "@ls.example", to);
        }

        /// <summary>Of two stop reasons the second is chosen, when filling and when redoing (the first reason's measure passed, the second has none).</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void MeasureIsRecordedForTheChosenOfTwoReasons(bool redo)
        {
            // Adds reason 4 beside the constructor's reason 3, each with an analysis. With redo,
            // reason 3 also gets a measure set to State 1, and the page shows redo mode.
            Stop stop = new Stop(4);
            Db.Scalar("INSERT INTO L_StopReasonMemo (LineStopID, StopReasonID, StopReasonMemo) VALUES (@p0, 4, 'wrong setting')", stop.ID);
            int analysis = stop.AddAnalysis(3);
            if (redo)
            {
                Db.Scalar("UPDATE L_Prevent SET State = 1 WHERE PreventID = @p0", stop.AddPrevent(analysis, "2030-01-01"));
            }
            stop.AddAnalysis(4);
            string type = Steps.TypeName("L_PreventType", Steps.NewType("L_PreventType", "PreventTypeName", 4));
            Browser preventer = Steps.As(stop.Preventer, "Action/Prevent.aspx?lineStopID=" + stop.ID);
            Assert.Contains(redo ? "Redo Correction and Prevention" : "Fill Correction and Prevention", preventer.Html);
            Steps.Select(preventer, "gvPrevent");
            // Row 1 of gvStopReason is taken to be reason 4. The final query checks that the new
            // measure's category is linked to the reason-4 measure.
            Steps.Select(preventer, "gvStopReason", 1);
            preventer.Post(Browser.Values("PreventContentTextBox", "calibrate weekly", Steps.Box(preventer, type), "on", "TextBox3", "2030-01-15"), "InsertButton");
            Assert.Equal("插入成功，请按时完成登记", preventer.Text("lblMessage"));
            Assert.Equal(type, Db.Scalar("SELECT t.PreventTypeName FROM L_Prevent p JOIN L_PreventTypeLink k USING (PreventID) JOIN L_PreventType t USING (PreventTypeID)"
                + " WHERE p.LineStopID = @p0 AND p.StopReasonID = 4", stop.ID));
        }

        [Fact]
        public void AttachmentsAreUploadedListedDownloadedAndDeleted()
        {
            Stop stop = new Stop(2);
            // Step 3 with state 1 is the upload view used here.
            Browser user = Steps.As(stop.Worker, "Attachment/Attachment.aspx?lineStopID=" + stop.ID + "&step=3&state=1");
            string content = "Belt report: zugfest, 15 °C\n";
            // The name's "..\\" parts are dropped: both the stored path and the file on disk end
            // in Attachment\\<ID>\\3\\report.txt.
            Assert.Contains("上传成功", Steps.Upload(user, "..\\..\\report.txt", content));
            Assert.Equal("..\\Attachment\\" + stop.ID + "\\3\\report.txt", Db.Scalar("SELECT Path FROM L_Attachment WHERE LineStopID = @p0", stop.ID));
            // If Mail.Folder is a/b/mail, this checks a/src/Attachment/<ID>/3/report.txt.
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(Mail.Folder), "..", "src", "Attachment", stop.ID, "3", "report.txt")));
            // A .aspx name is refused, and no file is written.
            Assert.Contains("上传失败", Steps.Upload(user, "report.aspx", content));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(Mail.Folder), "..", "src", "Attachment", stop.ID, "3", "report.aspx")));

            // With state 2 and no step, LinkButton2 is disabled and LinkButton3 is live. Posting
            // LinkButton3 lists the file with no delete button.
            user.Get("Attachment/Attachment.aspx?lineStopID=" + stop.ID + "&state=2");
            Assert.Matches("LinkButton2\" class=\"aspNetDisabled\"", user.Html);
            Assert.Matches("LinkButton3\" href=", user.Html);
            user.Post(Browser.Values("__EVENTTARGET", Regex.Match(user.Html, "__doPostBack\\(&#39;([^&]*\\$LinkButton3)&#39;").Groups[1].Value), null);
            Assert.Contains(">report.txt</option>", user.Html);
            Assert.DoesNotContain("bteDel", user.Html);
            user.Get("Attachment/Attachment.aspx?lineStopID=" + stop.ID + "&step=3&state=1");
            // The dropdown value is an app-relative path with forward slashes, while the database
            // stores a backslash path. Downloading returns the body exactly as uploaded.
            string value = "~/Attachment/" + stop.ID + "/3/report.txt";
            Assert.Contains("value=\"" + value + "\">report.txt</option>", user.Html);
            Assert.Equal(content, user.Post(Browser.Values("ddlAttach", value), "btnDownload"));

            user.Get("Attachment/Attachment.aspx?lineStopID=" + stop.ID + "&step=3&state=1");
            // Delete with no file chosen removes nothing; with the file's value it deletes the
            // row.
            user.Post(Browser.Values("ddlAttach", ""), "bteDel");
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_Attachment WHERE LineStopID = @p0", stop.ID));
            user.Post(Browser.Values("ddlAttach", value), "bteDel");
            Assert.Equal("删除附件成功", user.Text("lblMessage"));
            Assert.Equal(0L, Db.Scalar("SELECT COUNT(*) FROM L_Attachment WHERE LineStopID = @p0", stop.ID));
        }
    }
}

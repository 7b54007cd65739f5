/*
 * Integration tests that seed line-stop rows straight into the database, then drive the
 * ReportCenter web pages through a logged-in browser and check the returned HTML. ReportStop
 * writes a stop with its master data, reasons, suppliers, analyses, preventions and trackings.
 * Each test then posts filter forms and counts the table cells holding each seeded stop's ID.
 * SelectRow, Fields and Rows read the HTML with regular expressions: SelectRow clicks a grid row,
 * Fields reads text boxes and Rows counts cells. Service posts form fields to se.asmx methods and
 * strips whitespace between tags so the XML replies can be matched as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace LS.Tests
{
    /// <summary>
    /// A line stop with its master data and steps, inserted directly; every name is unique to the test.
    /// </summary>
    public class ReportStop
    {
        /// <summary>
        /// Tests that need stops sharing a line or product type copy these fields from another
        /// instance in an object initializer; otherwise each stop gets its own master rows.
        /// </summary>
        public string ID = Db.Unique("R"), Line = Db.Unique("Line"), Type = Db.Unique("Type"), Product = Db.Unique("Prod");
        public DateTime Time = new DateTime(2001, 2, 3, 8, 0, 0);
        /// <summary>
        /// The start time is Time plus RoundTime minutes, so the defaults give 08:00 to 08:30.
        /// State goes to CurrState: the state tests show 6 listed as finished and 3 and 4 as
        /// unfinished.
        /// </summary>
        public int RoundTime = 30, StopTime = 20, State = 6;

        /// <summary>Inserts the stop with these stop reasons (1 and 2 are the supplier kinds) and their suppliers.</summary>
        public ReportStop Insert(int[] reasons, params string[] suppliers)
        {
            // ON CONFLICT DO UPDATE writing the same value makes RETURNING yield the existing
            // LineID when the name is already there. DO NOTHING would return no row in that case.
            // This lets a second stop that reuses Line get the same ID.
            object line = Db.Scalar("INSERT INTO L_LineInfo (LineName) VALUES (@p0) ON CONFLICT (LineName) DO UPDATE SET LineName = @p0 RETURNING LineID", Line);
            object type = Db.Scalar("INSERT INTO L_ProductType (ProductTypeName) VALUES (@p0) ON CONFLICT (ProductTypeName) DO UPDATE SET ProductTypeName = @p0 RETURNING ProductTypeID", Type);
            // Only ProductName is updated on conflict, so a reused product name keeps the type it
            // was first inserted with.
            object product = Db.Scalar("INSERT INTO L_ProductInfo (ProductName, ProductTypeID) VALUES (@p0, @p1) ON CONFLICT (ProductName) DO UPDATE SET ProductName = @p0 RETURNING ProductID", Product, type);
            // FillLineStopDetailsInfoTime reuses @p4, the computed start time.
            Db.Scalar("INSERT INTO L_StopInfoDetail (LineStopID, LineID, ProductID, LineStopTime, LineStartTime, RoundTime, StopTime, DeptID, Updater, "
                + "FillLineStopDetailsInfoTime, TeamLeader, CurrState) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 1, 'admin', @p4, 'admin', @p7)",
                ID, line, product, Time, Time.AddMinutes(RoundTime), RoundTime, StopTime, State);
            foreach (int reason in reasons)
            {
                // The memo text is "memo " plus the reason ID; the every-step test expects "memo
                // 1" for reason 1.
                Db.Scalar("INSERT INTO L_StopReasonMemo (LineStopID, StopReasonID, StopReasonMemo) VALUES (@p0, @p1, @p2)", ID, reason, "memo " + reason);
                // Suppliers attach only to reasons 1 and 2. With reasons {1, 3} and suppliers S1
                // and S2, only reason 1 gets two supplier rows.
                foreach (string supplier in reason <= 2 ? suppliers : new string[0])
                {
                    Db.Scalar("INSERT INTO L_SupplierStopReason (LineStopID, StopReasonID, SupplierID) VALUES (@p0, @p1, @p2)", ID, reason, supplier);
                }
            }
            // Returning the instance lets construction and insertion chain into one expression.
            return this;
        }

        /// <summary>An analysis filed under the category, with one prevention measure; returns { analysisID, preventID }.</summary>
        public int[] Measure(int reason, string analysisType, string preventType, string content)
        {
            // The RETURNING value is unboxed with an int cast, so the ID column must come back as
            // an int.
            int analysis = (int)Db.Scalar("INSERT INTO L_Analysis (LineStopID, StopReasonID, AnalysisContent, UpdaterID) VALUES (@p0, @p1, @p2, 'admin') RETURNING AnalysisID",
                ID, reason, "analysis " + content);
            // INSERT ... SELECT looks the category up by name; an unknown name inserts no link and
            // raises no error.
            Db.Scalar("INSERT INTO L_AnalysisTypeLink (AnalysisID, AnalysisTypeID) SELECT @p0, AnalysisTypeID FROM L_AnalysisType WHERE AnalysisTypeName = @p1", analysis, analysisType);
            int prevent = (int)Db.Scalar("INSERT INTO L_Prevent (LineStopID, StopReasonID, AnalysisID, PreventContent, UpdaterID) VALUES (@p0, @p1, @p2, @p3, 'admin') RETURNING PreventID",
                ID, reason, analysis, "prevention " + content);
            Db.Scalar("INSERT INTO L_PreventTypeLink (PreventID, PreventTypeID) SELECT @p0, PreventTypeID FROM L_PreventType WHERE PreventTypeName = @p1", prevent, preventType);
            // Fixed dates: the analysis test expects them shown as 03/01/2001 00:00:00 (planned)
            // and 02/27/2001 00:00:00 (finished).
            Db.Scalar("INSERT INTO L_FinishedDate (PreventID, UserID, PreFinishedDate, FinishedDate, Memo, HistoryMemo) VALUES (@p0, 'admin', '2001-03-01', '2001-02-27', @p1, 'earlier memo')",
                prevent, "memo " + content);
            // Track reads index 0 as the analysis ID and index 1 as the prevention ID, so the
            // order here must match.
            return new[] { analysis, prevent };
        }

        /// <summary>A tracking of the given analysis/prevention pairs.</summary>
        public void Track(bool agree, string content, params int[][] pairs)
        {
            // Each call adds one verdict row. With no pairs, only the verdict is written, which
            // the report test relies on.
            int track = (int)Db.Scalar("INSERT INTO L_TrackContent (LineStopID, UserID, TrackContent, IsAgree) VALUES (@p0, 'admin', @p1, @p2) RETURNING TrackID", ID, content, agree);
            foreach (int[] pair in pairs)
            {
                Db.Scalar("INSERT INTO L_TrackDetail (TrackID, AnalysisID, PreventID) VALUES (@p0, @p1, @p2)", track, pair[0], pair[1]);
            }
        }
    }

    /// <summary>Analysis/prevention query, line-stop query and report, every step of a stop, supplier statistics service.</summary>
    public class ReportCenterTests
    {
        /// <summary>
        /// Each call starts a new browser session; later posts are postbacks against the page
        /// opened here.
        /// </summary>
        private static Browser Admin(string page)
        {
            Browser browser = new Browser();
            browser.LogIn("admin", "admin");
            browser.Get("ReportCenter/" + page);
            return browser;
        }

        /// <summary>Posts a grid's "Select" link of the row holding text.</summary>
        private static string SelectRow(Browser browser, string text)
        {
            // The tempered pattern (?:(?!</tr>).)* keeps the match inside one row, and Singleline
            // lets it cross newlines. The cell must hold exactly the text, and the first matching
            // row wins. With no match, Value is empty and the assertion below fails.
            string row = Regex.Match(browser.Html, "<tr[^>]*>(?:(?!</tr>).)*<td>" + Regex.Escape(text) + "</td>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Value;
            // Postback links encode their quotes as &#39;. Group 1 is the event target, the grid's
            // control name; group 2 is an argument such as Select$0.
            Match link = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;(Select\\$\\d+)&#39;\\)");
            Assert.True(link.Success, "no row with " + text);
            // Posting these two fields with no button reproduces the link click; the page that
            // comes back is returned.
            return browser.Post(Browser.Values("__EVENTTARGET", link.Groups[1].Value, "__EVENTARGUMENT", link.Groups[2].Value), null);
        }

        /// <summary>The values of the page's text boxes, by ID.</summary>
        private static Dictionary<string, string> Fields(string html)
        {
            // One branch matches an input whose value attribute comes before its id; the other
            // matches a textarea and captures its body. One of groups 1 and 3 is always empty, so
            // joining them gives the value. An input with no value before its id is not collected,
            // and ToDictionary throws on a repeated ID.
            return Regex.Matches(html, "<(?:input[^>]*value=\"([^\"]*)\"[^>]*|textarea[^>]*)id=\"ctl00_ContentPlaceHolder1_(\\w+)\"[^>]*>(?:\\s*([^<]*)</textarea>)?")
                .Cast<Match>().ToDictionary(m => m.Groups[2].Value, m => WebUtility.HtmlDecode(m.Groups[1].Value + m.Groups[3].Value).Trim());
        }

        private static int Rows(string html, string text)
        {
            // Only whole-cell matches count. A stop listed in several rows (one per reason or
            // supplier) counts once per row.
            return Regex.Matches(html, "<td>" + Regex.Escape(text) + "</td>").Count;
        }

        [Fact]
        public void AnalysisPreventQueryFiltersByCategoryAndVerdictAndShowsTheSelectedPair()
        {
            string analysisType = Db.Unique("AT"), preventType = Db.Unique("PT");
            Db.Scalar("INSERT INTO L_AnalysisType (AnalysisTypeName) VALUES (@p0)", analysisType);
            Db.Scalar("INSERT INTO L_PreventType (PreventTypeName) VALUES (@p0)", preventType);
            // The passed stop is on 2001-02-03 with reason 3 and an agreeing verdict. The failed
            // stop is on 2001-05-01 with reason 4 and a disagreeing verdict. Both are filed under
            // the same new categories.
            ReportStop passed = new ReportStop().Insert(new[] { 3 });
            passed.Track(true, "holds", passed.Measure(3, analysisType, preventType, "A"));
            ReportStop failed = new ReportStop { Time = new DateTime(2001, 5, 1) }.Insert(new[] { 4 });
            failed.Track(false, "came back", failed.Measure(4, analysisType, preventType, "B"));

            Browser browser = Admin("AnalysisPrevent.aspx");
            // Track effect "2" lists both stops and "1" keeps only the disagreeing one. In the "0"
            // query, the date range of 2001-02-03 alone already excludes the May stop.
            string html = browser.Post(Browser.Values("ddlAnalysisType", analysisType, "rblTrackEffect", "2"), "btnQuerry");
            Assert.Equal(1, Rows(html, passed.ID));
            Assert.Equal(1, Rows(html, failed.ID));
            html = browser.Post(Browser.Values("ddlAnalysisType", analysisType, "rblTrackEffect", "1"), "btnQuerry");
            Assert.Equal(0, Rows(html, passed.ID));
            Assert.Equal(1, Rows(html, failed.ID));
            html = browser.Post(Browser.Values("ddlAnalysisType", analysisType, "ddlPreventType", preventType, "rblTrackEffect", "0",
                "txtLineStopTimeFrom", "2001-02-03", "txtLineStopTimeTo", "2001-02-03"), "btnQuerry");
            Assert.Equal(0, Rows(html, failed.ID));

            Dictionary<string, string> details = Fields(SelectRow(browser, passed.ID));
            // txtStopReasonName is how the page names reason 3; the date strings follow from the
            // fixed dates in Measure.
            Dictionary<string, string> expected = Browser.Values("txtLineStopID", passed.ID, "txtTrackContent", "holds", "txtAnalysisContent", "analysis A",
                "txtAnalysisCategory", analysisType, "txtPreventContent", "prevention A", "txtStopReasonName", "Equipment Failure", "txtMemo", "memo A",
                "txtExpected", "03/01/2001 00:00:00", "txtActualDate", "02/27/2001 00:00:00", "txtIsAgree", "通过");
            // Only the expected keys are compared, so extra boxes don't matter; a missing key
            // throws KeyNotFoundException.
            Assert.Equal(expected, expected.Keys.ToDictionary(k => k, k => details[k]));
        }

        [Fact]
        public void LineStopQueryCountsDistinctStopsAndExportsTheSelectedOne()
        {
            // S1 and S2 attach only to reason 1.
            ReportStop twoReasons = new ReportStop().Insert(new[] { 1, 3 }, "S1", "S2");
            ReportStop other = new ReportStop { Line = twoReasons.Line, Time = twoReasons.Time.AddDays(1) }.Insert(new[] { 4 });
            Browser browser = Admin("LineStopDetailsReport.aspx");
            // The option value is the LineID, read from the page because the insert's RETURNING
            // value was not kept.
            string lineID = Regex.Match(browser.Html, "<option value=\"(\\d+)\">" + twoReasons.Line + "<").Groups[1].Value;

            string html = browser.Post(Browser.Values("ddlLineName", lineID), "btnQuerry");
            // This stop fills three rows, yet the statistics below count two stops for the line.
            // The count is therefore of distinct stops, not of rows.
            Assert.Equal(3, Rows(html, twoReasons.ID));
            Assert.Equal(1, Rows(html, other.ID));
            html = browser.Post(Browser.Values("ddlLineName", lineID), "btnStatistics");
            Assert.Equal("2", Fields(html)["txtLineStopCount"]);

            // The select link comes from the query grid, so the query runs again before selecting.
            browser.Post(Browser.Values("ddlLineName", lineID), "btnQuerry");
            SelectRow(browser, other.ID);
            html = browser.Post(null, "imgExport");
            Assert.Contains("window.open('LineStopDetailsReport1.aspx?LineStopID=" + other.ID + "')", html);

            // A fresh GET clears the selection. Export with nothing selected must redirect to the
            // error page with the message.
            browser.Get("ReportCenter/LineStopDetailsReport.aspx");
            browser.Post(null, "imgExport");
            Assert.Contains("ErrorMessage.aspx", browser.Url);
            Assert.Contains("Please select a line stop to export.", browser.Html);
        }

        [Fact]
        public void DateFiltersRejectADateThatDoesNotExistWithTheFormatMessage()
        {
            // Each entry pairs a page with one of its date boxes. 2001-02-30 has the right shape
            // but is not a real day, so shape alone must not pass.
            foreach (string[] page in new[] { new[] { "LineStopDetailsReport.aspx", "txtLineStopTime" }, new[] { "AnalysisPrevent.aspx", "txtLineStopTimeFrom" },
                new[] { "ViewEveryStepOfActions.aspx", "txtLineStopTimeTo" } })
            {
                Browser browser = Admin(page[0]);
                browser.Post(Browser.Values(page[1], "2001-02-30"), "btnQuerry");
                Assert.Contains("ErrorMessage.aspx", browser.Url);
                Assert.Contains("Enter a date as yyyy-MM-dd.", browser.Html);
            }
        }

        [Fact]
        public void LineStopQueryFiltersByProductTypeTimesReasonAndSupplier()
        {
            // a: round 10, stop 50, reason 1, supplier S0002. b shares a's line and type: round
            // 40, stop 15, reason 3. c shares only the line: round 40, stop 50, reason 1, supplier
            // S0003.
            ReportStop a = new ReportStop { RoundTime = 10, StopTime = 50 }.Insert(new[] { 1 }, "S0002");
            ReportStop b = new ReportStop { Line = a.Line, Type = a.Type, RoundTime = 40, StopTime = 15 }.Insert(new[] { 3 });
            ReportStop c = new ReportStop { Line = a.Line, RoundTime = 40, StopTime = 50 }.Insert(new[] { 1 }, "S0003");
            Browser browser = Admin("LineStopDetailsReport.aspx");
            string lineID = Regex.Match(browser.Html, "<option value=\"(\\d+)\">" + a.Line + "<").Groups[1].Value;

            // A product type with no product chosen: the stops of every product of that type.
            browser.Post(Browser.Values("ddlProductType", a.Type, "__EVENTTARGET", browser.Name("ddlProductType")), null);
            string html = browser.Post(Browser.Values("ddlLineName", lineID), "btnQuerry");
            // Type filtering keeps a and b, whose products share a's type, and drops c.
            Assert.Equal(new[] { 1, 1, 0 }, new[] { a, b, c }.Select(s => Rows(html, s.ID)));

            // Reloading clears the type filter before the time filters are set.
            browser.Get("ReportCenter/LineStopDetailsReport.aspx");
            // The operators are chosen by autopostback before the values are posted. Round >= 40
            // drops a; stop < 50 drops c (50) and keeps b (15).
            browser.Post(Browser.Values("ddlRoundTime", ">=", "__EVENTTARGET", browser.Name("ddlRoundTime")), null);
            browser.Post(Browser.Values("ddlStopTime", "<", "__EVENTTARGET", browser.Name("ddlStopTime")), null);
            html = browser.Post(Browser.Values("ddlLineName", lineID, "txtRoundTime", "40", "txtStopTime", "50"), "btnQuerry");
            Assert.Equal(new[] { 0, 1, 0 }, new[] { a, b, c }.Select(s => Rows(html, s.ID)));

            // The supplier box appears for the supplier reasons; the name is looked up in the supplier system.
            browser.Get("ReportCenter/LineStopDetailsReport.aspx");
            // Before any reason is chosen, the supplier box is not rendered at all.
            Assert.DoesNotContain("id=\"ctl00_ContentPlaceHolder1_txtSupplierName\"", browser.Html);
            html = browser.Post(Browser.Values("ddlStopReason", "1", "__EVENTTARGET", browser.Name("ddlStopReason")), null);
            Assert.Contains("id=\"ctl00_ContentPlaceHolder1_txtSupplierName\"", html);
            html = browser.Post(Browser.Values("ddlLineName", lineID), "btnQuerry");
            // Reason 1 keeps a and c and drops b, which has reason 3.
            Assert.Equal(new[] { 1, 0, 1 }, new[] { a, b, c }.Select(s => Rows(html, s.ID)));
            html = browser.Post(Browser.Values("ddlLineName", lineID, "txtSupplierName", "Apex Plastics"), "btnQuerry");
            // That name keeps a, linked to S0002, and drops c, linked to S0003.
            Assert.Equal(new[] { 1, 0, 0 }, new[] { a, b, c }.Select(s => Rows(html, s.ID)));
            // Hidden again, the supplier box filters nothing.
            browser.Post(Browser.Values("ddlStopReason", "Please Select", "txtSupplierName", "Apex Plastics", "__EVENTTARGET", browser.Name("ddlStopReason")), null);
            html = browser.Post(Browser.Values("ddlLineName", lineID), "btnQuerry");
            // With the reason reset, the posted supplier name no longer narrows the result and all
            // three stops are back.
            Assert.Equal(new[] { 1, 1, 1 }, new[] { a, b, c }.Select(s => Rows(html, s.ID)));
        }

        [Fact]
        public void LineStopReportShowsHeaderAndTheLatestVerdict()
        {
            ReportStop stop = new ReportStop().Insert(new[] { 3 });
            // The work-around row feeds the RoundContent field checked below.
            Db.Scalar("INSERT INTO L_Round (LineStopID, RoundContent, UpdaterID) VALUES (@p0, 'spare line', 'admin')", stop.ID);
            stop.Track(false, "first try");
            // Two verdicts with no pairs, first disagreeing, then agreeing.
            stop.Track(true, "second try");
            Browser browser = Admin("LineStopDetailsReport1.aspx?LineStopID=" + stop.ID);
            // Collapsing whitespace lets each expected markup fragment match however the page is
            // indented.
            string report = Regex.Replace(browser.Html, "\\s+", " ");
            foreach (string field in new[] { "IsAgree</th><td>通过", "LineName</th><td>" + stop.Line, "ProductName</th><td>" + stop.Product,
                "RoundContent</th><td>spare line", "Filler</th><td>Administrator", "StopTime</th><td>20" })
            {
                // Each entry holds a header and its value and is wrapped here, so the label and
                // value must sit side by side. Filler shows the display name for 'admin'; StopTime
                // is the default 20.
                Assert.Contains("<th>" + field + "</td>", report);
            }
            Assert.Contains("<td>second try</td>", report);
            // Both tracking texts are listed, even though only one verdict is shown.
            Assert.Contains("<td>first try</td>", report);

            stop.Track(false, "third try");
            // A third, disagreeing verdict flips the shown verdict on reload, so the latest
            // tracking decides.
            Assert.Contains("<th>IsAgree</th><td>不通过</td>", browser.Get("ReportCenter/LineStopDetailsReport1.aspx?LineStopID=" + stop.ID));
            string untracked = new ReportStop().Insert(new[] { 3 }).ID;
            // A stop with no tracking gets no verdict row at all.
            Assert.DoesNotContain("<th>IsAgree</th>", browser.Get("ReportCenter/LineStopDetailsReport1.aspx?LineStopID=" + untracked));
        }

        [Fact]
        public void EveryStepShowsTheRecordOfEachStepOfTheSelectedStop()
        {
            string analysisType = Db.Unique("AT"), preventType = Db.Unique("PT");
            Db.Scalar("INSERT INTO L_AnalysisType (AnalysisTypeName) VALUES (@p0)", analysisType);
            Db.Scalar("INSERT INTO L_PreventType (PreventTypeName) VALUES (@p0)", preventType);
            // Reason 1 with supplier S9 drives the supplier-quality line checked below.
            ReportStop stop = new ReportStop().Insert(new[] { 1 }, "S9");
            string member = Db.NewUser(2);
            // The task row with TaskType 4 shows up as the member's "(Reason Analysis)" entry.
            Db.Scalar("INSERT INTO L_TaskList (LineStopID, UserID, TaskType) VALUES (@p0, @p1, 4)", stop.ID, member);
            Db.Scalar("INSERT INTO L_Round (LineStopID, RoundContent, UpdaterID) VALUES (@p0, 'spare line', 'admin')", stop.ID);
            int[] pair = stop.Measure(1, analysisType, preventType, "C");
            stop.Track(false, "not yet");
            // Only the agreeing tracking is linked to the analysis/prevention pair.
            stop.Track(true, "all good", pair);

            Browser browser = Admin("ViewEveryStepOfActions.aspx");
            // The default state 6 makes the stop count as finished, so rblIsFinished is 1.
            string html = browser.Post(Browser.Values("txtLineStopId", stop.ID, "rblIsFinished", "1"), "btnQuerry");
            Assert.Equal(1, Rows(html, stop.ID));
            // Decoding lets entity-encoded text in the step panels be compared as plain
            // characters.
            html = WebUtility.HtmlDecode(SelectRow(browser, stop.ID));
            Assert.Contains("Step Done: <span id=\"ctl00_ContentPlaceHolder1_fvFirstStepsOfAction_CurrStateLabel\">实施效果跟踪</span>", html);
            Assert.Contains("Supplier Quality: memo 1; Suppliers: S9", html);
            Assert.Contains("Name " + member + " (Reason Analysis)", html);
            Assert.Contains("Work Around: spare line", html);
            Assert.Contains("analysis C", html);
            Assert.Contains("prevention C", html);
            Assert.Contains("Passed; all good", html);
            // The earlier disagreeing tracking must not appear in the step record.
            Assert.DoesNotContain("not yet", html);

            // A stop removed after the query: its steps show no record.
            ReportStop removed = new ReportStop().Insert(new int[0]);
            browser.Post(Browser.Values("txtLineStopId", removed.ID, "rblIsFinished", "1"), "btnQuerry");
            // The row is deleted after the query, so the grid still lists the stop but every
            // lookup behind it finds nothing.
            Db.Scalar("DELETE FROM L_StopInfoDetail WHERE LineStopID = @p0", removed.ID);
            html = SelectRow(browser, removed.ID);
            // Each of the six step sections shows its empty-record cell.
            Assert.Equal(6, Regex.Matches(html, "<td colspan=\"2\">No record.</td>").Count);
        }

        [Fact]
        public void EveryStepQueryFiltersByStateAndFinished()
        {
            // Three stops on one line in states 3, 4 and 6.
            ReportStop analysing = new ReportStop { State = 3 }.Insert(new[] { 3 });
            ReportStop preventing = new ReportStop { Line = analysing.Line, State = 4 }.Insert(new[] { 3 });
            ReportStop finished = new ReportStop { Line = analysing.Line, State = 6 }.Insert(new[] { 3 });
            Browser browser = Admin("ViewEveryStepOfActions.aspx");
            string lineID = Regex.Match(browser.Html, "<option value=\"(\\d+)\">" + analysing.Line + "<").Groups[1].Value;

            // Unfinished (0) lists states 3 and 4; finished (1) lists only state 6.
            string html = browser.Post(Browser.Values("ddlLineName", lineID, "rblIsFinished", "0"), "btnQuerry");
            Assert.Equal(new[] { 1, 1, 0 }, new[] { analysing, preventing, finished }.Select(s => Rows(html, s.ID)));
            html = browser.Post(Browser.Values("ddlLineName", lineID, "rblIsFinished", "1"), "btnQuerry");
            Assert.Equal(new[] { 0, 0, 1 }, new[] { analysing, preventing, finished }.Select(s => Rows(html, s.ID)));

            // Choosing a state switches the query to the unfinished stops in that state.
            browser.Post(Browser.Values("ddlCurrentState", "4", "__EVENTTARGET", browser.Name("ddlCurrentState")), null);
            // Accepts either attribute order for the checked radio with value 0.
            Assert.Matches("checked=\"checked\"[^>]*value=\"0\"|value=\"0\"[^>]*checked=\"checked\"", browser.Html);
            // No rblIsFinished is posted, so the query relies on the state change having switched
            // it to unfinished; only the state 4 stop remains.
            html = browser.Post(Browser.Values("ddlLineName", lineID), "btnQuerry");
            Assert.Equal(new[] { 0, 1, 0 }, new[] { analysing, preventing, finished }.Select(s => Rows(html, s.ID)));
        }

        /// <summary>
        /// The arguments alternate name, value. An odd count throws IndexOutOfRangeException when
        /// the last name has no value.
        /// </summary>
        private static string Service(string method, params string[] pairs)
        {
            NameValueCollection form = new NameValueCollection();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // The indexer replaces an earlier value when a name repeats.
                form[pairs[i]] = pairs[i + 1];
            }
            using (WebClient client = new WebClient())
            {
                // UploadValues sends a form-encoded POST, and the reply bytes are decoded as
                // UTF-8. Removing whitespace between tags makes element sequences contiguous for
                // Contains.
                return Regex.Replace(Encoding.UTF8.GetString(client.UploadValues(Browser.Root + "ReportCenter/se.asmx/" + method, form)), ">\\s+<", "><");
            }
        }

        [Fact]
        public void SupplierServiceSumsStopTimePerSupplierForAMonthOrQuarter()
        {
            // Random.Next(1, 99) gives 1 to 98, so the year falls between 1901 and 1998, apart
            // from the 2001 dates used elsewhere.
            int year = 1900 + new Random().Next(1, 99);
            string a = Db.Unique("SA"), b = Db.Unique("SB");
            // Reason 1 in March: a gets 10 + 5 = 15 and b gets 5. The April stop is outside March,
            // the February stop has reason 2, and the reason 3 stop has no supplier.
            new ReportStop { Time = new DateTime(year, 3, 2), StopTime = 10 }.Insert(new[] { 1 }, a);
            new ReportStop { Time = new DateTime(year, 3, 30), StopTime = 5 }.Insert(new[] { 1 }, a, b);
            new ReportStop { Time = new DateTime(year, 4, 1), StopTime = 9 }.Insert(new[] { 1 }, a);
            new ReportStop { Time = new DateTime(year, 2, 1), StopTime = 7 }.Insert(new[] { 2 }, a);
            new ReportStop { Time = new DateTime(year, 3, 5), StopTime = 8 }.Insert(new[] { 3 });

            // The inner March total for a is 10 + 5 = 15. Neither the April 9 nor the reason 2
            // value of 7 is included.
            Assert.Contains(">15</int>", Service("GetInnerLSByIDYearMonth", "supplierID", a, "eYear", year.ToString(), "eMonth", "3"));
            // A month with no stops returns 0.
            Assert.Contains(">0</int>", Service("GetInnerLSByIDYearMonth", "supplierID", a, "eYear", year.ToString(), "eMonth", "5"));
            // The outer Q1 total for a is only the February reason 2 stop, 7; the reason 1 March
            // stops do not count.
            Assert.Contains(">7</int>", Service("GetOuterLSByIDYearMonth", "supplierID", a, "eYear", year.ToString(), "eQuarter", "1"));

            string table = Service("GetInnerLsByYearMonth", "eYear", year.ToString(), "eMonth", "3");
            // a is the first row (rowOrder 0) with 15; b follows with 5. Exactly two suppliers
            // means the reason 3 stop adds none.
            Assert.Contains("<SupplierQualityStopTimeTable diffgr:id=\"SupplierQualityStopTimeTable1\" msdata:rowOrder=\"0\"><SupplierID>" + a + "</SupplierID><StopTime>15</StopTime>", table);
            Assert.Contains("<SupplierID>" + b + "</SupplierID><StopTime>5</StopTime>", table);
            Assert.Equal(2, Regex.Matches(table, "<SupplierID>").Count);
            Assert.Contains("<SupplierID>" + a + "</SupplierID><StopTime>7</StopTime>", Service("GetOuterLSByYearMonth", "eYear", year.ToString(), "eQuarter", "1"));
            // Q2 of this year has no reason 2 stop, and the reply carries a nil marker.
            Assert.Contains("xsi:nil=\"true\"", Service("GetOuterLSByYearMonth", "eYear", year.ToString(), "eQuarter", "2"));

            Assert.Contains(">true</boolean>", Service("IsTheSupplierIDUsed", "supplierID", b));
            // A supplier never linked to a stop reports false; b, linked through the March 30
            // stop, reports true.
            Assert.Contains(">false</boolean>", Service("IsTheSupplierIDUsed", "supplierID", Db.Unique("SX")));
        }
    }
}

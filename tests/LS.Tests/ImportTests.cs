/*
 * Tests the automatic import of production files and the exception-record page. Drop writes a file
 * into the import folder, with each line holding line name, product name, stop time and start
 * time. WaitFor polls a query until it returns a row. The tests check that good lines become
 * state-0 stops with IDs built from Today plus a sequence number, that bad lines become
 * L_ExceptionRecord rows, and that each processed file is moved into the Read folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace LS.Tests
{
    /// <summary>The production-file import, the Line-Stop ID and the exception records page.</summary>
    public class ImportTests
    {
        /// <summary>
        /// GetDirectoryName drops the last part of Mail.Folder, and ".." climbs one more level
        /// before descending into src/App_Data/Import.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetDirectoryName(Mail.Folder), "..", "src", "App_Data", "Import");

        public static string Today
        {
            // The Line-Stop ID prefix for today: "LS" plus yyMMdd, eight characters. The sequence
            // number follows it.
            get { return "LS" + DateTime.Now.ToString("yyMMdd"); }
        }

        /// <summary>Writes a production file into the import folder the way the line does: whole, then named *.txt.</summary>
        public static string Drop(params string[] lines)
        {
            string name = Guid.NewGuid().ToString("N");
            File.WriteAllLines(Path.Combine(Folder, name + ".tmp"), lines);
            // File.Move within one folder is a rename, so the .txt name only appears once the
            // content is complete.
            File.Move(Path.Combine(Folder, name + ".tmp"), Path.Combine(Folder, name + ".txt"));
            return name + ".txt";
        }

        /// <summary>A new line and product in the master data; returns their names.</summary>
        public static string[] NewLineAndProduct()
        {
            // Eight hex digits of a GUID keep the names apart across runs and across tests running
            // in parallel.
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            object type = Db.Scalar("INSERT INTO L_ProductType (ProductTypeName) VALUES (@p0) RETURNING ProductTypeID", "Type " + tag);
            Db.Scalar("INSERT INTO L_LineInfo (LineName) VALUES (@p0)", "Line " + tag);
            Db.Scalar("INSERT INTO L_ProductInfo (ProductName, ProductTypeID) VALUES (@p0, @p1)", "Product " + tag, type);
            return new[] { "Line " + tag, "Product " + tag };
        }

        /// <summary>The sequence number today's next Line-Stop ID gets.</summary>
        public static int Next()
        {
            // SUBSTRING FROM 9 skips the eight-character prefix. The regex keeps only all-digit
            // tails, so the CAST cannot fail.
            object max = Db.Scalar("SELECT MAX(CAST(SUBSTRING(LineStopID FROM 9) AS int)) FROM L_StopInfoDetail WHERE LineStopID LIKE @p0 AND SUBSTRING(LineStopID FROM 9) ~ '^[0-9]+$'", Today + "%");
            // With "07" as today's highest tail this returns 8. With no ID for today, MAX gives
            // NULL, which arrives as DBNull, and the method returns 0.
            return max is DBNull ? 0 : (int)max + 1;
        }

        public static void WaitFor(string sql, params object[] values)
        {
            // Up to 120 polls 250 ms apart, about 30 s in all. The final Assert reruns the query,
            // so a timeout fails the test.
            for (int i = 0; i < 120 && Db.Scalar(sql, values) == null; i++)
            {
                System.Threading.Thread.Sleep(250);
            }
            Assert.NotNull(Db.Scalar(sql, values));
        }

        /// <summary>Posts a grid's row command (e.g. "Select$0") as its link does.</summary>
        public static string GridCommand(Browser browser, string grid, string argument)
        {
            // Finds the postback target whose name ends in $grid, matching quotes written either
            // raw or as &#39;.
            string name = Regex.Match(browser.Html, "__doPostBack\\((?:'|&#39;)([^'&]*\\$" + grid + ")(?:'|&#39;)").Groups[1].Value;
            return browser.Post(new Dictionary<string, string> { { "__EVENTTARGET", name }, { "__EVENTARGUMENT", argument } }, null);
        }

        /// <summary>
        /// A message thrown in a partial postback reaches the user as the async error, or (under Mono,
        /// where AuthModule sees the error first) on the error page the postback is redirected to.
        /// </summary>
        public static void AssertShown(Browser browser, string html, string message)
        {
            // In a partial-postback response, an error arrives as the segment |error|500|message|,
            // so either form counts as shown.
            Assert.True(html.Contains("|error|500|" + message + "|") || browser.Text("lblDetailError") == message, message + " not shown");
        }

        private static bool WasRead(string file)
        {
            // A file counts as read once it is gone from the import folder and exactly one file
            // named "something-" plus its name is in Read.
            return !File.Exists(Path.Combine(Folder, file)) && Directory.GetFiles(Path.Combine(Folder, "Read"), "*-" + file).Length == 1;
        }

        [Fact]
        public void FileOfTwoStopsCreatesTwoStopsAndTheNextFileContinues()
        {
            string[] names = NewLineAndProduct();
            int n = Next();
            // Times with and without seconds both parse. The two lines are 45 and 10 minutes long.
            string file = Drop(names[0] + "," + names[1] + ",2024-05-01 08:00,2024-05-01 08:45", names[0] + "," + names[1] + ",2024-05-01 09:00:00,2024-05-01 09:10:00");
            // Sequences are padded to two digits, so n = 3 gives tails "03" and "04".
            string first = Today + n.ToString("00"), second = Today + (n + 1).ToString("00");
            // Waiting for the second ID means the whole file has been processed.
            WaitFor("SELECT 1 FROM L_StopInfoDetail WHERE LineStopID = @p0", second);
            // RoundTime is the minutes from stop to start, 08:00 to 08:45 giving 45. It is cast to
            // bigint to compare with 45L.
            Assert.Equal(45L, Db.Scalar("SELECT s.RoundTime::bigint FROM L_StopInfoDetail s JOIN L_LineInfo l ON l.LineID = s.LineID JOIN L_ProductInfo p ON p.ProductID = s.ProductID"
                + " WHERE s.LineStopID = @p0 AND s.CurrState = 0 AND NOT s.IsClosed AND l.LineName = @p1 AND p.ProductName = @p2 AND s.LineStopTime = '2024-05-01 08:00'", first, names[0], names[1]));
            Assert.Equal(10L, Db.Scalar("SELECT RoundTime::bigint FROM L_StopInfoDetail WHERE LineStopID = @p0 AND CurrState = 0", second));
            Assert.True(WasRead(file));
            Browser browser = new Browser();
            browser.LogIn("admin", "admin");
            browser.Get("DetailFill/DetailFill.aspx");
            Assert.Contains(first, browser.Post(Browser.Values("txtSearch", first), "imgSearch"));

            // A later file continues the sequence at n + 2 instead of starting again.
            Drop(names[0] + "," + names[1] + ",2024-05-02 08:00,2024-05-02 08:30");
            WaitFor("SELECT 1 FROM L_StopInfoDetail WHERE LineStopID = @p0 AND RoundTime = 30", Today + (n + 2).ToString("00"));
        }

        [Fact]
        public void SequencePassesNinetyNine()
        {
            string[] names = NewLineAndProduct();
            // Pushes today's sequence to at least 99 with a closed row "99". ON CONFLICT DO
            // NOTHING covers a row that already exists.
            if (Next() < 100)
            {
                Db.Scalar("INSERT INTO L_StopInfoDetail (LineStopID, CurrState, IsClosed) VALUES (@p0, 6, TRUE) ON CONFLICT DO NOTHING", Today + "99");
            }
            int n = Next();
            Drop(names[0] + "," + names[1] + ",2024-05-01 08:00,2024-05-01 08:05", names[0] + "," + names[1] + ",2024-05-01 09:00,2024-05-01 09:05");
            // Past 99 the test expects no padding: the IDs are Today plus "100", "101", and so on.
            WaitFor("SELECT 1 FROM L_StopInfoDetail WHERE LineStopID = @p0", Today + (n + 1));
            Assert.True(n >= 100);
            Assert.NotNull(Db.Scalar("SELECT 1 FROM L_StopInfoDetail WHERE LineStopID = @p0 AND CurrState = 0", Today + n));
        }

        [Fact]
        public void UnknownLineOrProductAndMalformedLinesBecomeExceptionRecords()
        {
            string[] names = NewLineAndProduct();
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int before = Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM L_StopInfoDetail"));
            // Five lines: an unknown line, an unknown product, an unparsable stop time, an empty
            // line and one good line. Only the good line becomes a stop, of 20 minutes.
            string file = Drop("Nowhere " + tag + "," + names[1] + ",2024-05-01 08:00,2024-05-01 08:30", names[0] + ",Nothing " + tag + ",2024-05-01 09:00,2024-05-01 09:30",
                names[0] + "," + names[1] + ",not a time,2024-05-01 09:30", "", names[0] + "," + names[1] + ",2024-05-01 10:00,2024-05-01 10:20");
            WaitFor("SELECT 1 FROM L_StopInfoDetail s JOIN L_LineInfo l ON l.LineID = s.LineID WHERE l.LineName = @p0 AND s.RoundTime = 20", names[0]);
            // The empty line leaves no record, so the three bad lines give three exception
            // records.
            Assert.Equal(3L, Db.Scalar("SELECT COUNT(*) FROM L_ExceptionRecord WHERE FileName = @p0", file));
            Assert.NotNull(Db.Scalar("SELECT 1 FROM L_ExceptionRecord WHERE FileName = @p0 AND LineName = @p1 AND ProductName = @p2 AND LineStopTime = '2024-05-01 08:00'", file, "Nowhere " + tag, names[1]));
            // An unparsable stop time is stored as NULL, while the start time on the same line is
            // kept.
            Assert.NotNull(Db.Scalar("SELECT 1 FROM L_ExceptionRecord WHERE FileName = @p0 AND LineStopTime IS NULL AND LineStartTime = '2024-05-01 09:30'", file));
            Assert.Equal(before + 1L, Db.Scalar("SELECT COUNT(*) FROM L_StopInfoDetail"));
            Assert.True(WasRead(file));
        }

        [Fact]
        public void ExceptionRecordPageSearchesAndDeletes()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            string file = Drop("Nowhere " + tag + ",Nothing " + tag + ",2024-05-01 08:00,2024-05-01 08:30", "Nowhere " + tag + ",Other " + tag + ",2024-05-01 09:00,2024-05-01 09:30");
            // HAVING COUNT(*) = 2 returns a row only once both records exist. Before that the
            // query yields no row, so WaitFor keeps polling.
            WaitFor("SELECT 1 FROM L_ExceptionRecord WHERE FileName = @p0 HAVING COUNT(*) = 2", file);

            Browser browser = new Browser();
            browser.LogIn("admin", "admin");
            string html = browser.Get("AutoReadFile/ExceptionRecord.aspx");
            Assert.Contains("Nowhere " + tag, html);
            // The search still finds the line with a lower-case "nowhere" and matches on a partial
            // product name, narrowing the list to one row.
            html = browser.Post(new Dictionary<string, string> { { "txtLineName", "nowhere " + tag }, { "txtProductName", "Other" } }, "imgSearch", "UpdatePanel1");
            Assert.Single(Regex.Matches(html, "Nowhere " + tag));
            Assert.Contains("Other " + tag, html);

            browser.Get("AutoReadFile/ExceptionRecord.aspx");
            // Deleting with no row selected reports an error in the partial postback.
            AssertShown(browser, browser.Post(null, "imgDelete", "UpdatePanel1"), "Please select a record first.");

            browser.Post(new Dictionary<string, string> { { "txtLineName", "Nowhere " + tag }, { "txtProductName", "Other " + tag } }, "imgSearch");
            // After searching down to the single "Other" record, row 0 is selected and deleted,
            // leaving the "Nothing" record in place.
            GridCommand(browser, "sgvExceptionRecord", "Select$0");
            html = browser.Post(null, "imgDelete");
            Assert.DoesNotContain("Other " + tag, html);
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_ExceptionRecord WHERE FileName = @p0 AND ProductName = @p1", file, "Nothing " + tag));
        }
    }
}

/*
 * Tests the DetailFill page as admin. Stops are seeded straight into the tables; the page is
 * opened in a mode, the stop is found by ID and selected, the form is posted, and then the
 * message, stored rows and mail are checked. NewStop seeds a stop before its details are filled,
 * and FilledStop seeds one after. Open and then PickLeader are the page steps most tests repeat,
 * so a form starts from a selected stop and a chosen leader. IDs are random, and the paging test
 * gives its eleven stops a shared random prefix, so only they match its search.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace LS.Tests
{
    /// <summary>Line-stop details: super add, modify, close, resume, search and paging; break-down time.</summary>
    public class DetailFillTests
    {
        /// <summary>A stop as the import leaves it (CurrState 0), or at a later state; returns its ID.</summary>
        public static string NewStop(int state = 0, bool closed = false, string id = null)
        {
            // 13 characters, "T" plus 12 hex digits, the same shape as Stop.ID. The paging test
            // passes its own IDs so they share a prefix.
            id = id ?? "T" + Guid.NewGuid().ToString("N").Substring(0, 12);
            // Times come from the database clock: stopped two hours ago and restarted one hour
            // ago.
            Db.Scalar("INSERT INTO L_StopInfoDetail (LineStopID, LineStopTime, LineStartTime, RoundTime, CurrState, IsClosed)"
                + " VALUES (@p0, now() - interval '2 hours', now() - interval '1 hour', 60, @p1, @p2)", id, state, closed);
            return id;
        }

        /// <summary>A stop with its details filled in (reason 3, 25 minutes), its team leader and the given members "type,user".</summary>
        public static string FilledStop(int state, string leader, params string[] members)
        {
            string id = NewStop(state);
            // StopTime 25 is what the Modify and break-down tests expect to see in the form, and
            // DeptID 1 is the department PickLeader chooses.
            Db.Scalar("UPDATE L_StopInfoDetail SET StopTime = 25, DeptID = 1, Updater = 'admin' WHERE LineStopID = @p0", id);
            Db.Scalar("INSERT INTO L_StopReasonMemo (LineStopID, StopReasonID, StopReasonMemo) VALUES (@p0, 3, 'Belt broke')", id);
            Db.Scalar("INSERT INTO L_TaskList (LineStopID, UserID, TaskType) VALUES (@p0, @p1, 2)", id, leader);
            foreach (string member in members)
            {
                // Each member is "type,user": "3,abc" gives user abc TaskType 3.
                Db.Scalar("INSERT INTO L_TaskList (LineStopID, UserID, TaskType) VALUES (@p0, @p1, @p2)", id, member.Split(',')[1], int.Parse(member.Split(',')[0]));
            }
            return id;
        }

        /// <summary>Opens DetailFill as admin in a mode (its button, or null for super add) and selects the stop.</summary>
        private static Browser Open(string mode, string id)
        {
            Browser browser = new Browser();
            // The admin account logs in with "admin", not the "pw" of the created users.
            browser.LogIn("admin", "admin");
            browser.Get("DetailFill/DetailFill.aspx");
            if (mode != null)
            {
                // Posting only a button switches the page into that mode; super add needs no
                // button.
                browser.Post(null, mode);
            }
            browser.Post(Browser.Values("txtSearch", id), "imgSearch");
            // The search text is a full ID, and the label check confirms that the first hit is the
            // wanted stop.
            ImportTests.GridCommand(browser, "sgvReportTask", "Select$0");
            Assert.Equal(id, browser.Text("LineStopIDLabel"));
            return browser;
        }

        private static void PickLeader(Browser browser, string leader)
        {
            // An autopostback of the department list, with __EVENTTARGET naming the dropdown, so
            // the page handles the change to department 1. The leader is then posted from
            // lbTeamLeader with btnTeamLeader.
            browser.Post(Browser.Values("ddlDepartment", "1", "__EVENTTARGET", browser.Name("ddlDepartment")), null);
            browser.Post(Browser.Values("lbTeamLeader", leader), "btnTeamLeader");
        }

        private static object Stored(string sql, string id)
        {
            return Db.Scalar(sql, id);
        }

        [Fact]
        public void SuperAddStoresTheDetailsAndMailsTheTeamLeader()
        {
            string id = NewStop();
            string leader = Db.NewUser(2);
            Browser browser = Open(null, id);
            PickLeader(browser, leader);
            Assert.Contains("value=\"Name " + leader + "\"", browser.Html);
            browser.Post(Browser.Values("txtStopTime", "25", "ddlDutyDept", "1", "ddlStopReason", "3", "txtDescription", "Belt broke"), "btnSubmit");

            Assert.Equal("The operation succeeded.", browser.Text("lblMessage"));
            // A fresh stop at CurrState 0 becomes 1 with the posted values. The || concatenation
            // gives "1 25 1 admin".
            Assert.Equal("1 25 1 admin", Stored("SELECT CurrState || ' ' || StopTime || ' ' || DeptID || ' ' || Updater FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            Assert.Equal("Belt broke", Stored("SELECT StopReasonMemo FROM L_StopReasonMemo WHERE StopReasonID = 3 AND LineStopID = @p0", id));
            Assert.Equal(leader, Stored("SELECT UserID FROM L_TaskList WHERE TaskType = 2 AND TaskState = 1 AND LineStopID = @p0", id));
            string mail = Mail.Find("LineStopID:" + id + "  Production report has been filled");
            Assert.Contains("To: " + leader + "@ls.example", mail);
            // Removes quoted-printable soft line breaks (= at a line end), so a long link split
            // across lines can still be matched.
            Assert.Contains("TeamBuild/TeamBuild.aspx?lineStopID=" + id, mail.Replace("=\r\n", ""));
        }

        [Fact]
        public void SupplierReasonNeedsKnownSuppliersOnce()
        {
            string id = NewStop();
            Browser browser = Open(null, id);
            // Reason 1, chosen by autopostback, shows the supplier box. Only known supplier names
            // are added, and each only once.
            browser.Post(Browser.Values("ddlStopReason", "1", "__EVENTTARGET", browser.Name("ddlStopReason")), null);
            browser.Post(Browser.Values("txtSupplier", "No Such Supplier"), "btnAdd");
            Assert.Equal("No supplier has this name.", browser.Text("lblSMessage"));
            browser.Post(Browser.Values("txtSupplier", "Apex Plastics"), "btnAdd");
            Assert.Contains("<option value=\"S0002\">Apex Plastics</option>", browser.Html);
            browser.Post(Browser.Values("txtSupplier", "Apex Plastics"), "btnAdd");
            Assert.Equal("This supplier is already in the list.", browser.Text("lblSMessage"));

            string leader = Db.NewUser(2);
            PickLeader(browser, leader);
            browser.Post(Browser.Values("txtStopTime", "5", "ddlDutyDept", "1", "ddlStopReason", "1", "txtDescription", "Cracked housings"), "btnSubmit");
            Assert.Equal("S0002", Stored("SELECT SupplierID FROM L_SupplierStopReason WHERE StopReasonID = 1 AND LineStopID = @p0", id));

            // Reason 2 with no supplier is refused; the stop keeps CurrState 0 with StopTime still
            // null.
            string other = NewStop();
            browser = Open(null, other);
            browser.Post(Browser.Values("ddlStopReason", "2", "__EVENTTARGET", browser.Name("ddlStopReason")), null);
            PickLeader(browser, leader);
            browser.Post(Browser.Values("txtStopTime", "5", "ddlDutyDept", "1", "ddlStopReason", "2", "txtDescription", "Late"), "btnSubmit");
            Assert.Equal("This stop reason needs at least one supplier.", browser.Text("lblMessage"));
            Assert.Equal(0, Stored("SELECT CurrState FROM L_StopInfoDetail WHERE StopTime IS NULL AND LineStopID = @p0", other));
        }

        [Fact]
        public void SuperAddRefusesAStopFilledInOrClosedMeanwhile()
        {
            string id = NewStop();
            Browser browser = Open(null, id);
            PickLeader(browser, Db.NewUser(2));
            // The state changes between opening the form and submitting it, so the refusal comes
            // from a check against the stored row at submit time.
            Db.Scalar("UPDATE L_StopInfoDetail SET CurrState = 1 WHERE LineStopID = @p0", id);
            browser.Post(Browser.Values("txtStopTime", "5", "ddlDutyDept", "1", "ddlStopReason", "3"), "btnSubmit");
            Assert.Equal("The details of this line stop are already filled in.", browser.Text("lblMessage"));

            id = NewStop();
            browser = Open(null, id);
            PickLeader(browser, Db.NewUser(2));
            Db.Scalar("UPDATE L_StopInfoDetail SET IsClosed = TRUE WHERE LineStopID = @p0", id);
            browser.Post(Browser.Values("txtStopTime", "5", "ddlDutyDept", "1", "ddlStopReason", "3"), "btnSubmit");
            Assert.Equal("This line stop is closed.", browser.Text("lblMessage"));
            // DBNull.Value shows StopTime stayed null: nothing was written.
            Assert.Equal(DBNull.Value, Stored("SELECT StopTime FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
        }

        [Fact]
        public void ModifyOnANewReasonResetsToAnalysisAndMailsTheTeam()
        {
            string leader = Db.NewUser(2), member = Db.NewUser(2);
            string id = FilledStop(4, leader, "3," + member);
            Browser browser = Open("imgModify", id);
            Assert.Contains("value=\"25\"", browser.Html);
            Assert.Contains("Belt broke</textarea>", browser.Html);
            Assert.Contains("value=\"Name " + leader + "\"", browser.Html);
            // Changing the reason from 3 to 4 sets CurrState back to 3 and replaces the reason
            // row; string_agg over all its rows yields only "4 Wrong setting".
            browser.Post(Browser.Values("txtStopTime", "40", "ddlDutyDept", "1", "ddlStopReason", "4", "txtDescription", "Wrong setting"), "btnSubmit");

            Assert.Equal("The operation succeeded.", browser.Text("lblMessage"));
            Assert.Equal("3 40 admin", Stored("SELECT CurrState || ' ' || StopTime || ' ' || Updater FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            Assert.Equal("4 Wrong setting", Stored("SELECT string_agg(StopReasonID || ' ' || StopReasonMemo, ';') FROM L_StopReasonMemo WHERE LineStopID = @p0", id));
            Assert.Equal(leader, Stored("SELECT UserID FROM L_TaskList WHERE TaskType = 2 AND LineStopID = @p0", id));
            // The subject is matched exactly as the page writes it.
            string mail = Mail.Find("LineStopID:" + id + "  Production Reprot has been Modify");
            Assert.Contains(leader + "@ls.example", mail);
            Assert.Contains(member + "@ls.example", mail);

            // A second modify that keeps reason 4 updates StopTime and the memo, and CurrState
            // stays 3.
            browser = Open("imgModify", id);
            browser.Post(Browser.Values("txtStopTime", "45", "ddlDutyDept", "1", "ddlStopReason", "4", "txtDescription", "Wrong setting again"), "btnSubmit");
            Assert.Equal("3 45", Stored("SELECT CurrState || ' ' || StopTime FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            Assert.Equal("Wrong setting again", Stored("SELECT StopReasonMemo FROM L_StopReasonMemo WHERE StopReasonID = 4 AND LineStopID = @p0", id));
        }

        [Fact]
        public void CloseThenResumeMailTheTeamAndAFinishedStopRefuses()
        {
            string leader = Db.NewUser(2), member = Db.NewUser(2);
            string id = FilledStop(2, leader, "3," + member);
            // Close mode needs no fields. The mail states the status for the stop's CurrState 2.
            Browser browser = Open("imgClose", id);
            browser.Post(null, "btnSubmit");
            Assert.Equal("The operation succeeded.", browser.Text("lblMessage"));
            Assert.Equal(true, Stored("SELECT IsClosed FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            string mail = Mail.Find("LineStopID:" + id + "Product report has beenclosed");
            Assert.Contains(member + "@ls.example", mail);
            Assert.Contains("Status:Round Measure", mail);

            browser = Open("imgResume", id);
            browser.Post(null, "btnSubmit");
            Assert.Equal(false, Stored("SELECT IsClosed FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            Assert.Contains(leader + "@ls.example", Mail.Find("LineStopID:" + id + "Product report has beenresumed"));

            // CurrState is set to 6 after the form opens; the close is refused and IsClosed stays
            // false.
            browser = Open("imgClose", id);
            Db.Scalar("UPDATE L_StopInfoDetail SET CurrState = 6 WHERE LineStopID = @p0", id);
            browser.Post(null, "btnSubmit");
            Assert.Equal("This line stop is finished and cannot be changed.", browser.Text("lblMessage"));
            Assert.Equal(false, Stored("SELECT IsClosed FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
        }

        [Fact]
        public void SearchByLineStopIDAndPaging()
        {
            string tag = "T" + Guid.NewGuid().ToString("N").Substring(0, 10);
            // Eleven stops, prefix plus 00 to 10. Page 1 shows 00 but not 10, and Page$2 shows 10
            // but not 00.
            for (int i = 0; i < 11; i++)
            {
                NewStop(id: tag + i.ToString("00"));
            }
            Browser browser = new Browser();
            browser.LogIn("admin", "admin");
            browser.Get("DetailFill/DetailFill.aspx");
            string html = browser.Post(Browser.Values("txtSearch", tag), "imgSearch");
            Assert.Contains(tag + "00", html);
            Assert.DoesNotContain(tag + "10", html);
            html = ImportTests.GridCommand(browser, "sgvReportTask", "Page$2");
            Assert.Contains(tag + "10", html);
            Assert.DoesNotContain(tag + "00", html);
        }

        [Fact]
        public void BreakDownTimeIsChangedAndCancelRestoresIt()
        {
            string id = FilledStop(1, Db.NewUser(2));
            // LineStopTime is set to now, so the stop falls within the one-day search.
            Db.Scalar("UPDATE L_StopInfoDetail SET LineStopTime = now() WHERE LineStopID = @p0", id);
            Browser browser = new Browser();
            browser.LogIn("admin", "admin");
            browser.Get("DetailFill/DetailFill.aspx");
            Assert.Matches("imgBreakDownTime\"[^>]*BreakDownTimeManager.aspx", browser.Html);
            browser.Get("DetailFill/BreakDownTimeManager.aspx");
            // The search button carries client validation script.
            Assert.Matches("name=\"[^\"]*imgSearch\"[^>]*onclick=\"if \\(typeof\\(Page_ClientValidate\\)", browser.Html);
            browser.Post(Browser.Values("txtRecentlyDay", "1"), "imgSearch");
            ImportTests.GridCommand(browser, "sgvReportTask", "Select$0");
            Assert.Contains("value=\"" + id + "\"", browser.Html);
            // Cancel discards 99 and shows the stored 25 again; Update then writes 35.
            browser.Post(Browser.Values("StopTimeTextBox", "99"), "btnCancel");
            Assert.Contains("value=\"25\" name=\"" + browser.Name("StopTimeTextBox") + "\"", browser.Html);
            browser.Post(Browser.Values("StopTimeTextBox", "35"), "btnUpdate");
            Assert.Equal("The operation succeeded.", browser.Text("lblMessage"));
            Assert.Equal(35, Stored("SELECT StopTime FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
        }
    }
}

/*
 * Covers the team-build page of a line stop. Open logs in as the team leader and brings up the
 * stop, either from the link in the mail or through edit mode and search. Add posts one role and
 * user pair to the member list, and each test then submits. The tests check what is stored in
 * L_StopInfoDetail and L_TaskList, the messages on the page, and the mails each member receives.
 * Roles 3 to 6 are work around, analysis, prevention and effect tracking, and the leader's own
 * task has type 2.
 */
using System.Collections.Generic;
using Xunit;

namespace LS.Tests
{
    /// <summary>Team build: build and modify a line stop's team.</summary>
    public class TeamBuildTests
    {
        /// <summary>
        /// A short form so the tests can write Values(...) instead of Browser.Values(...).
        /// </summary>
        private static Dictionary<string, string> Values(params string[] pairs)
        {
            return Browser.Values(pairs);
        }

        /// <summary>The leader opens TeamBuild (from the mail link, or in modify mode) and selects the stop.</summary>
        private static Browser Open(string leader, string id, bool modify = false)
        {
            Browser browser = new Browser();
            browser.LogIn(leader, "pw");
            if (modify)
            {
                // In edit mode the stop is found by searching for its ID in the list, not through
                // the lineStopID query.
                browser.Get("TeamBuild/TeamBuild.aspx");
                browser.Post(null, "imgEdit");
                browser.Post(Values("txtSearch", id), "imgSearch");
            }
            else
            {
                // The link from the mail must show the stop's ID on the page.
                Assert.Contains(id, browser.Get("TeamBuild/TeamBuild.aspx?lineStopID=" + id));
            }
            ImportTests.GridCommand(browser, "sgvTeamBuild", "Select$0");
            // The ID label confirms that the row selected is the stop under test.
            Assert.Equal(id, browser.Text("LineStopIDLabel"));
            // Choosing department 1, the department NewUser gives every user, needs __EVENTTARGET
            // set to the list's full name, so that the server handles the change and not a button.
            browser.Post(Values("ddlDepartment", "1", "__EVENTTARGET", browser.Name("ddlDepartment")), null);
            return browser;
        }

        private static void Add(Browser browser, string role, string user)
        {
            // The role goes in lbAction and the user in lbUnActionUser; the member list then shows
            // them as a zero-padded role, for example "03,user".
            browser.Post(Values("lbAction", role, "lbUnActionUser", user), "btnAdd");
        }

        [Fact]
        public void LeaderBuildsTheTeamFromTheMailLinkAndMembersSeeTheirTasks()
        {
            string leader = Db.NewUser(2), round = Db.NewUser(2), analysis = Db.NewUser(2), prevent = Db.NewUser(2), track = Db.NewUser(2);
            string id = DetailFillTests.FilledStop(1, leader);
            Browser browser = Open(leader, id);
            Add(browser, "3", round);
            Add(browser, "4", analysis);
            Add(browser, "5", prevent);
            Add(browser, "6", track);
            Assert.Contains("<option value=\"03," + round + "\">Work Around : Name " + round + "</option>", browser.Html);
            browser.Post(null, "btnSubmit");

            Assert.Equal("The operation succeeded.", browser.Text("lblMessage"));
            // The submit moves the stop to CurrState 2 and stores the leader.
            Assert.Equal("2 " + leader, Db.Scalar("SELECT CurrState || ' ' || TeamLeader FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            // The leader's type-2 task comes first, then one task for each role, in TaskType
            // order.
            Assert.Equal("2:" + leader + " 3:" + round + " 4:" + analysis + " 5:" + prevent + " 6:" + track,
                Db.Scalar("SELECT string_agg(TaskType || ':' || UserID, ' ' ORDER BY TaskType) FROM L_TaskList WHERE LineStopID = @p0", id));
            string subject = "LineStopID:" + id + "  Team members has been created";
            // Replacing "=\r\n" removes quoted-printable soft line breaks, so a link split across
            // lines can match.
            Assert.Contains("Action/Round.aspx?LineStopID=" + id, Mail.Find("To: " + round + "@ls.example").Replace("=\r\n", ""));
            Assert.Contains("Action/Analysis.aspx?LineStopID=" + id, Mail.Find("To: " + analysis + "@ls.example").Replace("=\r\n", ""));
            Assert.Contains(subject, Mail.Find("To: " + round + "@ls.example"));
            // Only 1 second (4 tries) is spent waiting, because no mail is expected for the
            // prevention member.
            Assert.Null(Mail.Find("To: " + prevent + "@ls.example", 1));

            Browser member = new Browser();
            // A member logged in on a new Browser sees a count of 1 on the Work Around link.
            Assert.Matches("Action/Round.aspx\\?state=1[^>]*>Work Around</a><span[^>]*>1</span>", member.LogIn(round, "pw"));
        }

        [Fact]
        public void MembersNeedARoleAUserNoDuplicateAndEveryRole()
        {
            string leader = Db.NewUser(2), user = Db.NewUser(2);
            string id = DetailFillTests.FilledStop(1, leader);
            // Before the team is built, the leader's home page shows one Team Build task.
            Assert.Matches("TeamBuild/TeamBuild.aspx\\?state=1[^>]*>Team Build</a><span[^>]*>1</span>", new Browser().LogIn(leader, "pw"));
            Browser browser = Open(leader, id);
            browser.Post(Values("lbAction", "3"), "btnAdd");
            Assert.Equal("Please select a user to add.", browser.Text("lblActionMessage"));
            browser.Post(Values("lbUnActionUser", user), "btnAdd");
            Assert.Equal("Please select a role first.", browser.Text("lblActionMessage"));
            Add(browser, "3", user);
            // Adding the same role and user pair a second time is refused.
            Add(browser, "3", user);
            Assert.Equal("This user already has this role in the team.", browser.Text("lblActionMessage"));
            // Removing with nothing selected is refused.
            browser.Post(null, "btnDelete");
            Assert.Equal("Please select the member to remove.", browser.Text("lblActionMessage"));
            Add(browser, "4", user);
            Add(browser, "5", user);
            browser.Post(null, "btnSubmit");
            // Roles 3, 4 and 5 are not enough; the submit needs all four roles.
            Assert.Equal("The team needs members for every role: work around, analysis, prevention and effect tracking.", browser.Text("lblMessage"));

            Add(browser, "6", user);
            // The stop's state is changed behind the page after it was loaded, so the check must
            // be made again when the form is submitted.
            Db.Scalar("UPDATE L_StopInfoDetail SET CurrState = 2 WHERE LineStopID = @p0", id);
            browser.Post(null, "btnSubmit");
            Assert.Equal("A team can only be built for a line stop at the team build step.", browser.Text("lblMessage"));
            // Only the one row that was there before remains, so the refused submit added no
            // tasks.
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_TaskList WHERE LineStopID = @p0", id));
        }

        [Fact]
        public void AFailedTeamInsertSavesNothingAndSaysSo()
        {
            string leader = Db.NewUser(2), user = Db.NewUser(2), gone = Db.NewUser(2);
            string id = DetailFillTests.FilledStop(1, leader);
            Browser browser = Open(leader, id);
            Add(browser, "3", user);
            Add(browser, "4", user);
            Add(browser, "5", user);
            // This user is deleted after being added, so the page still lists them and the insert
            // fails when the team is submitted.
            Add(browser, "6", gone);
            Db.Scalar("DELETE FROM L_UserInfo WHERE UserID = @p0", gone);
            browser.Post(null, "btnSubmit");

            Assert.Equal("数据库更新失败,无法组建团队", browser.Text("lblMessage"));
            // COALESCE shows a NULL TeamLeader as "-", so "1 -" means neither the state nor the
            // leader changed.
            Assert.Equal("1 -", Db.Scalar("SELECT CurrState || ' ' || COALESCE(TeamLeader, '-') FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM L_TaskList WHERE LineStopID = @p0", id));
        }

        [Fact]
        public void LeaderModifiesTheTeamAndBothTeamsAreMailed()
        {
            string leader = Db.NewUser(2), old = Db.NewUser(2), other = Db.NewUser(2), fresh = Db.NewUser(2);
            // The stop starts at CurrState 3 with a team already set up, given as "role,user"
            // pairs.
            string id = DetailFillTests.FilledStop(3, leader, "3," + old, "4," + other, "5," + other, "6," + other);
            Browser browser = Open(leader, id, modify: true);
            Assert.Contains("<option value=\"03," + old + "\">Work Around : Name " + old + "</option>", browser.Html);
            // A member is removed by selecting their option value in lbActionUser.
            browser.Post(Values("lbActionUser", "03," + old), "btnDelete");
            Add(browser, "3", fresh);
            browser.Post(null, "btnSubmit");

            Assert.Equal("The operation succeeded.", browser.Text("lblMessage"));
            // Changing the team does not change the stop's state.
            Assert.Equal(3, Db.Scalar("SELECT CurrState FROM L_StopInfoDetail WHERE LineStopID = @p0", id));
            Assert.Equal("2:" + leader + " 3:" + fresh + " 4:" + other + " 5:" + other + " 6:" + other,
                Db.Scalar("SELECT string_agg(TaskType || ':' || UserID, ' ' ORDER BY TaskType) FROM L_TaskList WHERE LineStopID = @p0", id));
            string modified = Mail.Find("LineStopID:" + id + "  Team members has been modified");
            // The first To header of the "modified" mail is read after a newline, so other lines
            // that mention an address do not match.
            string to = System.Text.RegularExpressions.Regex.Match(modified, "\nTo: ([^\r\n]*)").Groups[1].Value;
            Assert.Contains(old + "@ls.example", to);
            Assert.DoesNotContain(leader + "@ls.example", to);
            // The new member gets a "created" mail of their own.
            Assert.Contains("LineStopID:" + id + "  Team members has been created", Mail.Find("To: " + fresh + "@ls.example"));
        }
    }
}

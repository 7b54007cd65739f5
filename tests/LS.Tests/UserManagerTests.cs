/*
 * Covers the user-management pages: the account list and the forms to add, edit and delete
 * accounts, departments, group rights, changing your own e-mail and personal information. Most
 * tests set up data through Db and then work the pages as admin. Event, Choose and SelectRow raise
 * WebForms postbacks for controls that post no form field of their own. AsyncError sends a partial
 * postback that is expected to fail and reads the error page it is sent to. Results are checked
 * both in the returned HTML and with direct SQL.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace LS.Tests
{
    /// <summary>Accounts, departments, group rights, own e-mail and own information (src/UserManager).</summary>
    public class UserManagerTests
    {
        /// <summary>
        /// A parent of 0 makes a top-level department; the new DeptID comes back through RETURNING.
        /// </summary>
        private static int NewDept(string name, int parent = 0)
        {
            return Convert.ToInt32(Db.Scalar("INSERT INTO L_Dept (DeptName, ParentID) VALUES (@p0, @p1) RETURNING DeptID", name, parent));
        }

        /// <summary>
        /// Logs in as admin on a new Browser and opens the page, so each caller has its own
        /// session.
        /// </summary>
        private static Browser Admin(string page)
        {
            Browser browser = new Browser();
            browser.LogIn("admin", "admin");
            browser.Get(page);
            return browser;
        }

        /// <summary>Raises a postback event of a control that has no form field (a grid, a link).</summary>
        private static void Event(Browser browser, string id, string argument = "", Dictionary<string, string> values = null)
        {
            // Creates a dictionary if none was given, so that Choose can pass the list's value in
            // the same post.
            values = values ?? new Dictionary<string, string>();
            string target = browser.Name(id);
            // When Name finds a form field, its full name is the target. Otherwise the page's
            // __doPostBack calls, whose quotes are encoded as &#39;, are searched for a name
            // ending in "$" plus the ID, as grids and link buttons have.
            values["__EVENTTARGET"] = target != id ? target : Regex.Match(browser.Html, "__doPostBack\\(&#39;([^&]*\\$" + id + ")&#39;").Groups[1].Value;
            values["__EVENTARGUMENT"] = argument;
            // No button is passed, so the server sees only the event target and its argument.
            browser.Post(values, null);
        }

        /// <summary>Changes an AutoPostBack drop-down list.</summary>
        private static void Choose(Browser browser, string id, string value)
        {
            // The list's new value and the postback event go in one post, which is what a change
            // on an AutoPostBack list sends.
            Event(browser, id, "", new Dictionary<string, string> { { id, value } });
        }

        /// <summary>Selects the grid row whose first column is key, paging through the grid.</summary>
        private static void SelectRow(Browser browser, string grid, string key)
        {
            // The current page is checked first, then Page$2, Page$3 and so on are requested in
            // turn. For a key on the third page: no match on page 1, request Page$2, no match,
            // request Page$3, match, then Select$n. If the key is not found by Page$49, an
            // exception is thrown.
            for (int page = 2; page < 50; page++)
            {
                // Matches a row whose Select link is followed straight away by a cell holding
                // exactly the key, and captures that link's Select$n argument.
                Match row = Regex.Match(browser.Html, "&#39;(Select\\$\\d+)&#39;\\)\">Select</a></td><td>" + Regex.Escape(key) + "</td>");
                if (row.Success)
                {
                    Event(browser, grid, row.Groups[1].Value);
                    return;
                }
                Event(browser, grid, "Page$" + page);
            }
            throw new Exception(key + " is not in " + grid);
        }

        private static string Options(Browser browser, string id)
        {
            // Returns the whole select element, with its options, for the list whose name ends in
            // "$" plus the ID.
            return Regex.Match(browser.Html, "<select name=\"[^\"]*\\$" + id + "\".*?</select>", RegexOptions.Singleline).Value;
        }

        private static string AsyncError(Browser browser, string button, string panel)
        {
            // The failing partial postback comes back as a pageRedirect delta, and Send follows it
            // to the error page before the text is read.
            browser.Post(null, button, panel);
            Assert.Contains("/ErrorMessage.aspx", browser.Url);
            return browser.Text("lblDetailError");
        }

        [Fact]
        public void AccountListFiltersByDepartmentAndUserType()
        {
            int dept = NewDept(Db.Unique("Dept "));
            string active = Db.NewUser(2), other = Db.NewUser(2, ls: 0);
            Db.Scalar("UPDATE L_UserInfo SET DeptID = @p0 WHERE UserID IN (@p1, @p2)", dept, active, other);
            Browser browser = Admin("UserManager/AccountManager.aspx");
            // Before any filter is chosen, the list includes admin.
            Assert.Contains("<td>admin</td>", browser.Html);

            // Filtering by the new department hides admin and, with the default user type, also
            // hides the user whose LS is 0.
            Choose(browser, "ddlSelectDept", dept.ToString());
            Assert.Contains("<td>" + active + "</td>", browser.Html);
            Assert.DoesNotContain("<td>" + other + "</td>", browser.Html);
            Assert.DoesNotContain("<td>admin</td>", browser.Html);
            // User type 0 lists only the LS 0 user.
            Choose(browser, "ddlUserType", "0");
            Assert.Contains("<td>" + other + "</td>", browser.Html);
            Assert.DoesNotContain("<td>" + active + "</td>", browser.Html);
        }

        [Fact]
        public void AddUserWithDepartmentJobTitleAndGroupThenLogIn()
        {
            string dept = Db.Unique("Dept "), user = Db.Unique("n");
            int deptID = NewDept(dept);
            Browser browser = Admin("UserManager/AccountManager.aspx");
            // The image button switches the form into insert mode.
            browser.Post(null, "imgAdd");
            Assert.Equal("Add New User", browser.Text("lblFunction"));
            // Picking a department or job title does not post the form back, which would empty the password box.
            Assert.DoesNotMatch("\\$(ddlDept|ddlJobTitle)\"[^>]*onchange", browser.Html);
            Dictionary<string, string> values = new Dictionary<string, string> { { "UserIDTextBox", user }, { "UserNameTextBox", "New " + user },
                { "PasswordTextBox", "secret" }, { "ddlDept", deptID.ToString() }, { "ddlJobTitle", "2" }, { "ddlGroup", "2" }, { "EmailTextBox", user + "@ls.example" }, { "ddlLS", "1" } };
            browser.Post(values, "InsertButton");
            Assert.Equal("Added successfully.", browser.Text("lblMessage"));
            // The join checks the stored department by name, along with the job title and group
            // IDs.
            Assert.Equal(dept + "|2|2", Db.Scalar("SELECT d.DeptName || '|' || u.JobTitleID || '|' || u.GroupID FROM L_UserInfo u JOIN L_Dept d ON d.DeptID = u.DeptID WHERE UserID = @p0", user));

            // Without a job title or department the account is stored without one.
            values["UserIDTextBox"] = Db.Unique("n");
            // Both lists are set to the empty value, and the account must be stored with NULL in
            // those columns.
            values["ddlDept"] = values["ddlJobTitle"] = "";
            browser.Post(values, "InsertButton");
            Assert.Equal("Added successfully.", browser.Text("lblMessage"));
            // count(*) is a bigint, so the result comes back as a long and is compared with 1L.
            Assert.Equal(1L, Db.Scalar("SELECT count(*) FROM L_UserInfo WHERE UserID = @p0 AND DeptID IS NULL AND JobTitleID IS NULL", values["UserIDTextBox"]));

            Browser newcomer = new Browser();
            // The new account can log in with the password it was given.
            Assert.Contains("Welcome:New " + user, newcomer.LogIn(user, "secret"));
        }

        [Fact]
        public void ViewAndEditUserKeepThePasswordWhenLeftBlank()
        {
            int dept = NewDept(Db.Unique("Dept "));
            string user = Db.NewUser(2);
            // Job title 3 is shown as "Manager" on the page.
            Db.Scalar("UPDATE L_UserInfo SET DeptID = @p0, JobTitleID = 3 WHERE UserID = @p1", dept, user);
            Browser browser = Admin("UserManager/AccountManager.aspx");
            Choose(browser, "ddlSelectDept", dept.ToString());
            SelectRow(browser, "gvAllUser", user);
            // The view shows the selected user's details, including the job title name.
            browser.Post(null, "imgView");
            Assert.Equal("Manager", browser.Text("JobTitleNameLabel"));

            browser.Post(null, "imgEdit");
            Assert.Equal("Edit User", browser.Text("lblFunction"));
            // The edit form opens with the stored job title selected.
            Assert.Matches("<option selected=\"selected\" value=\"3\">Manager</option>", Options(browser, "ddlJobTitle"));
            Dictionary<string, string> values = new Dictionary<string, string> { { "UserNameTextBox", "Renamed" }, { "PasswordTextBox", "" },
                { "ddlGroup", "2" }, { "EmailTextBox", "renamed@ls.example" }, { "ddlLS", "1" } };
            browser.Post(values, "UpdateButton");
            Assert.Equal("Updated successfully.", browser.Text("lblMessage"));
            // With the password box blank, the stored password stays "pw".
            Assert.Equal("Renamed|pw|3", Db.Scalar("SELECT UserName || '|' || Password || '|' || JobTitleID FROM L_UserInfo WHERE UserID = @p0", user));

            values["PasswordTextBox"] = "changed";
            browser.Post(values, "UpdateButton");
            Assert.Equal("changed", Db.Scalar("SELECT Password FROM L_UserInfo WHERE UserID = @p0", user));
        }

        [Fact]
        public void DeleteTheSelectedUserOnly()
        {
            int dept = NewDept(Db.Unique("Dept "));
            string user = Db.NewUser(2);
            Db.Scalar("UPDATE L_UserInfo SET DeptID = @p0 WHERE UserID = @p1", dept, user);
            Browser browser = Admin("UserManager/AccountManager.aspx");
            // Deleting with no row selected fails inside the partial postback and leads to the
            // error page.
            Assert.Equal("Please select a record first.", AsyncError(browser, "imgDelete", "uplView"));

            // The browser is left on the error page, so the list is loaded again before the real
            // delete.
            browser.Get("UserManager/AccountManager.aspx");
            Choose(browser, "ddlSelectDept", dept.ToString());
            SelectRow(browser, "gvAllUser", user);
            browser.Post(null, "imgDelete");
            Assert.Equal("Deleted successfully.", browser.Text("lblDelMessage"));
            Assert.DoesNotContain("<td>" + user + "</td>", browser.Html);
            // No row is left, so Scalar returns null.
            Assert.Null(Db.Scalar("SELECT 1 FROM L_UserInfo WHERE UserID = @p0", user));
        }

        [Fact]
        public void ReloadShowsNewDepartmentsAndJobTitles()
        {
            Browser browser = Admin("UserManager/AccountManager.aspx");
            browser.Post(null, "imgAdd");
            string dept = Db.Unique("Dept "), title = Db.Unique("Title ");
            int deptID = NewDept(dept);
            int titleID = Convert.ToInt32(Db.Scalar("INSERT INTO L_JobTitle (JobTitleName) VALUES (@p0) RETURNING JobTitleID", title));
            // The HTML was loaded before the department was inserted, so it does not list it yet.
            Assert.DoesNotContain(dept, browser.Html);

            browser.Post(null, "btnReloadDept");
            // The reload button fills both the filter list and the form's department list.
            Assert.Contains("<option value=\"" + deptID + "\">" + dept + "</option>", Options(browser, "ddlSelectDept"));
            Assert.Contains("<option value=\"" + deptID + "\">" + dept + "</option>", Options(browser, "ddlDept"));
            browser.Post(null, "btnReloadJobTitle");
            Assert.Contains("<option value=\"" + titleID + "\">" + title + "</option>", Options(browser, "ddlJobTitle"));
        }

        [Fact]
        public void AddDepartmentsWithAndWithoutParentAndChangeTheParent()
        {
            string top = Db.Unique("Top "), child = Db.Unique("Child ");
            Browser browser = Admin("UserManager/DeptManager.aspx");
            browser.Post(new Dictionary<string, string> { { "DeptNameTextBox", top }, { "DropParentItem", "0" } }, "InsertButton");
            Assert.Equal("Added successfully.", browser.Text("lblMessage"));
            // ParentID 0 is how the page stores "no parent".
            object topID = Db.Scalar("SELECT DeptID FROM L_Dept WHERE DeptName = @p0 AND ParentID = 0", top);
            browser.Post(new Dictionary<string, string> { { "DeptNameTextBox", child }, { "DropParentItem", topID.ToString() } }, "InsertButton");
            object childID = Db.Scalar("SELECT DeptID FROM L_Dept WHERE DeptName = @p0 AND ParentID = @p1", child, topID);
            Assert.NotNull(childID);

            SelectRow(browser, "gvDept", childID.ToString());
            // Selecting the child shows its current parent as the selected option.
            Assert.Contains("<option selected=\"selected\" value=\"" + topID + "\">", Options(browser, "DropParentItem"));
            browser.Post(new Dictionary<string, string> { { "DeptNameTextBox", child + " 2" }, { "DropParentItem", "1" } }, "UpdateButton");
            Assert.Equal("Updated successfully.", browser.Text("lblMessage"));
            // The name and the parent (now department 1) were both updated.
            Assert.Equal(child + " 2|1", Db.Scalar("SELECT DeptName || '|' || ParentID FROM L_Dept WHERE DeptID = @p0", childID));
        }

        [Fact]
        public void DeleteAnUnusedDepartmentButNotOneInUse()
        {
            // The staffed department has a user and the parent department has a child department,
            // so each of them is in use.
            int unused = NewDept(Db.Unique("Unused ")), staffed = NewDept(Db.Unique("Staffed ")), parent = NewDept(Db.Unique("Parent "));
            NewDept(Db.Unique("Child "), parent);
            Db.Scalar("UPDATE L_UserInfo SET DeptID = @p0 WHERE UserID = @p1", staffed, Db.NewUser(2));
            Browser browser = Admin("UserManager/DeptManager.aspx");
            SelectRow(browser, "gvDept", unused.ToString());
            browser.Post(null, "ibtnDelete");
            Assert.Equal("Deleted successfully.", browser.Text("lblMessage"));
            Assert.Null(Db.Scalar("SELECT 1 FROM L_Dept WHERE DeptID = @p0", unused));

            foreach (int dept in new[] { staffed, parent })
            {
                // Each pass loads a new page, because AsyncError leaves the browser on the error
                // page.
                browser.Get("UserManager/DeptManager.aspx");
                SelectRow(browser, "gvDept", dept.ToString());
                Assert.Equal("This record is in use and cannot be deleted.", AsyncError(browser, "ibtnDelete", "uplDept"));
                Assert.NotNull(Db.Scalar("SELECT 1 FROM L_Dept WHERE DeptID = @p0", dept));
            }
        }

        [Fact]
        public void GroupRightsAreSetUpSavedAndApplyToTheGroupsUsers()
        {
            string name = Db.Unique("Group ");
            int group = Convert.ToInt32(Db.Scalar("INSERT INTO L_UserGroup (GroupName) VALUES (@p0) RETURNING GroupID", name));
            string user = Db.NewUser(group);
            Browser browser = Admin("UserManager/GroupAuthManager.aspx");
            Choose(browser, "ddlUserGroup", group.ToString());
            // A group with no rows in its rights has no checkboxes, only a message.
            Assert.Equal("Authority of group " + name + " is not initialized.", browser.Text("lblMessage"));
            Assert.DoesNotContain("type=\"checkbox\"", browser.Html);

            // lbtnSetting posts no form field, so Event finds it through its __doPostBack call.
            Event(browser, "lbtnSetting");
            // The message counts the one user created for this group.
            Assert.Equal("The " + name + " group have 1 users", browser.Text("lblMessage"));
            Assert.Matches("User Manager<br/><div id=\"[^\"]*pnl4\" class=\"modulePanel\">", browser.Html);
            // Change Email (right 404) is shown as checked but disabled, so it cannot be turned
            // off.
            Assert.Matches("chk404\" type=\"checkbox\" name=\"[^\"]*\" disabled=\"disabled\" checked=\"checked\" /><label[^>]*>Change Email", browser.Html);
            // Only right 401 is checked; every other box is left out of the post and so counts as
            // unchecked.
            browser.Post(new Dictionary<string, string> { { "chk401", "on" } }, "btnUpdate");
            Assert.Equal("Updated successfully.", browser.Text("lblMessage"));

            browser.Get("UserManager/GroupAuthManager.aspx");
            Choose(browser, "ddlUserGroup", group.ToString());
            // Loading the group again shows 401 saved and 402 not checked.
            Assert.Contains("chk401\" type=\"checkbox\" name=\"ctl00$ContentPlaceHolder1$chk401\" checked=\"checked\"", browser.Html);
            Assert.Contains("chk402\" type=\"checkbox\" name=\"ctl00$ContentPlaceHolder1$chk402\" />", browser.Html);

            Browser member = new Browser();
            string html = member.LogIn(user, "pw");
            // A user of the group sees Account Manager and Personal Information in the menu but
            // not Department Manager, and opening Department Manager sends them back to the login.
            Assert.Matches("href=\"UserManager/AccountManager.aspx\"[^>]*>Account Manager</a>", html);
            Assert.Matches("href=\"UserManager/PIM.aspx\"[^>]*>Personal Information</a>", html);
            Assert.DoesNotContain("href=\"UserManager/DeptManager.aspx\"", html);
            Assert.Contains("gvAllUser", member.Get("UserManager/AccountManager.aspx"));
            Assert.Contains("Login.aspx?ReadCooke=", member.Get("UserManager/DeptManager.aspx"));
        }

        [Fact]
        public void FailedSaveOfGroupRightsKeepsTheOldRights()
        {
            int group = Convert.ToInt32(Db.Scalar("INSERT INTO L_UserGroup (GroupName) VALUES (@p0) RETURNING GroupID", Db.Unique("Group ")));
            // The group starts with rights 402 and 501.
            Db.Scalar("INSERT INTO L_GroupAuth (GroupID, AuthID) VALUES (@p0, 501), (@p0, 402)", group);
            Db.Scalar("CREATE OR REPLACE FUNCTION test_refuse_right() RETURNS trigger AS $$ BEGIN RAISE EXCEPTION 'refused'; END $$ LANGUAGE plpgsql");
            // The trigger name includes the group ID, and the trigger fires only on this group's
            // insert of right 403, so other groups are not affected.
            Db.Scalar("CREATE TRIGGER test_refuse_" + group + " BEFORE INSERT ON L_GroupAuth FOR EACH ROW WHEN (NEW.GroupID = " + group + " AND NEW.AuthID = 403) EXECUTE FUNCTION test_refuse_right()");
            try
            {
                Browser browser = Admin("UserManager/GroupAuthManager.aspx");
                Choose(browser, "ddlUserGroup", group.ToString());
                // Saving 401 and 403 fails when 403 is inserted, which leads to the error page.
                browser.Post(new Dictionary<string, string> { { "chk401", "on" }, { "chk403", "on" } }, "btnUpdate", "uplAuth");
                Assert.Contains("/ErrorMessage.aspx", browser.Url);
                // The old rights are still exactly 402 and 501, so no partial set was stored.
                Assert.Equal("402,501", Db.Scalar("SELECT string_agg(AuthID::text, ',' ORDER BY AuthID) FROM L_GroupAuth WHERE GroupID = @p0", group));
            }
            finally
            {
                // The trigger is dropped even when an assertion fails; the function is left in
                // place and is replaced on the next run.
                Db.Scalar("DROP TRIGGER test_refuse_" + group + " ON L_GroupAuth");
            }
        }

        [Fact]
        public void ChangeOwnEmailStoresAValidAddress()
        {
            string user = Db.NewUser(2);
            Browser browser = new Browser();
            browser.LogIn(user, "pw");
            browser.Get("UserManager/ChangeEmail.aspx");
            // A partial postback with no redirect leaves the delta in Html, and the success text
            // is read from it.
            browser.Post(new Dictionary<string, string> { { "txtNewEmail", "new." + user + "@ls.example" } }, "btnUpdateEmail", "UpdatePanel1");
            Assert.Contains("Your e-mail address has been changed.", browser.Html);
            Assert.Equal("new." + user + "@ls.example", Db.Scalar("SELECT Email FROM L_UserInfo WHERE UserID = @p0", user));

            browser.Get("UserManager/ChangeEmail.aspx");
            // The required-field validator points at the new e-mail box by its client ID.
            Assert.Contains("rfvNewEmail.controltovalidate = \"ctl00_ContentPlaceHolder1_txtNewEmail\"", browser.Html);
            // The expression is read from the page's script, with JavaScript escapes undone. It is
            // wrapped in ^( )$ so that, as in the validator, it must match the whole value.
            string pattern = Regex.Unescape(Regex.Match(browser.Html, "revNewEmail.validationexpression = \"(.*)\";").Groups[1].Value);
            Assert.Matches("^(" + pattern + ")$", "a.b@ls.example");
            Assert.DoesNotMatch("^(" + pattern + ")$", "not-an-address");
        }

        [Fact]
        public void PersonalInformationShowsTheLoggedInUser()
        {
            string dept = Db.Unique("Dept "), user = Db.NewUser(2);
            // Job title 1 should show as "Engineer".
            Db.Scalar("UPDATE L_UserInfo SET DeptID = @p0, JobTitleID = 1 WHERE UserID = @p1", NewDept(dept), user);
            Browser browser = new Browser();
            browser.LogIn(user, "pw");
            browser.Get("UserManager/PIM.aspx");
            Assert.Equal(user, browser.Text("UserIDLabel"));
            Assert.Equal(dept, browser.Text("DeptNameLabel"));
            Assert.Equal("Engineer", browser.Text("JobTitleNameLabel"));
            // Group 2 is also named "Engineer".
            Assert.Equal("Engineer", browser.Text("GroupNameLabel"));
            Assert.Equal(user + "@ls.example", browser.Text("EmailLabel"));
        }
    }
}

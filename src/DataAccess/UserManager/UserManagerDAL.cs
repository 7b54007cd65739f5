/*
 * Defines typed tables and rows for users, departments, job titles, groups, modules and rights,
 * and the adapter classes that fill or change the underlying L_ tables through DBHelper. Each
 * method that returns a table creates a new, empty typed table and hands it to DBHelper.Fill along
 * with SQL text and arguments. Writes go through DBHelper.Execute, and single values come from
 * DBHelper.Scalar. Each SQL string numbers its parameters @p0, @p1 and so on in the order the
 * arguments follow it. The column names given to each table's constructor are the names its
 * adapter's SELECT returns and its row properties read.
 */
using System.Data;

namespace DataAccess.UserManager
{
    /// <summary>
    /// Users, departments, job titles, groups and the rights of each group.
    /// </summary>
    public partial class UserManagerDAL : DataSet
    {
        /// <summary>
        /// One row per user as returned by UserInfoTableAdapter. Besides the L_UserInfo columns, it
        /// carries GroupName, DeptName and JobTitleName, which that adapter's joins supply.
        /// </summary>
        public class UserInfoDataTable : TypedTable<UserInfoRow>
        {
            /// <summary>
            /// The names follow the adapter's SELECT list one for one and in the same order, so a
            /// column added to one list should be added to the other. Entries with a :System.Int32
            /// suffix carry a type name after the column name.
            /// </summary>
            public UserInfoDataTable()
                : base("UserInfo", "UserID", "UserName", "Password", "GroupID:System.Int32", "GroupName", "DeptID:System.Int32", "DeptName",
                      "JobTitleID:System.Int32", "JobTitleName", "Email", "LS:System.Int32")
            {
            }
        }

        /// <summary>
        /// Every property here is read-only. Password, GroupName, DeptID, DeptName, JobTitleID and
        /// JobTitleName are columns of the table but have no property on this row.
        /// </summary>
        public class UserInfoRow : TypedRow
        {
            internal UserInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string UserID
            {
                get { return Get<string>("UserID"); }
            }

            public string UserName
            {
                get { return Get<string>("UserName"); }
            }

            public int GroupID
            {
                get { return Get<int>("GroupID"); }
            }

            /// <summary>
            /// LS is the column that GetUserByType and GetUserByDeptAndType match against their
            /// userType argument, and that Insert and Update write from their ls argument.
            /// </summary>
            public int LS
            {
                get { return Get<int>("LS"); }
            }

            public string Email
            {
                get { return Get<string>("Email"); }
            }
        }

        /// <summary>
        /// Filled by GetGroupAuthDetailByGroupID with one row per right granted to a group. Each
        /// row pairs the right with the module that L_AuthInfo assigns it to.
        /// </summary>
        public class GroupAuthDetailDataTable : TypedTable<GroupAuthDetailRow>
        {
            public GroupAuthDetailDataTable()
                : base("GroupAuthDetail", "ModuleID:System.Int32", "AuthID:System.Int32")
            {
            }
        }

        public class GroupAuthDetailRow : TypedRow
        {
            internal GroupAuthDetailRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ModuleID
            {
                get { return Get<int>("ModuleID"); }
            }

            public int AuthID
            {
                get { return Get<int>("AuthID"); }
            }
        }

        /// <summary>
        /// ParentName is not a column of L_Dept. DeptTableAdapter produces it by joining L_Dept to
        /// itself on ParentID.
        /// </summary>
        public class L_DeptDataTable : TypedTable<L_DeptRow>
        {
            public L_DeptDataTable()
                : base("L_Dept", "DeptID:System.Int32", "DeptName", "ParentID:System.Int32", "ParentName")
            {
            }
        }

        public class L_DeptRow : TypedRow
        {
            internal L_DeptRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class L_JobTitleDataTable : TypedTable<L_JobTitleRow>
        {
            public L_JobTitleDataTable()
                : base("L_JobTitle", "JobTitleID:System.Int32", "JobTitleName")
            {
            }
        }

        public class L_JobTitleRow : TypedRow
        {
            internal L_JobTitleRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class L_UserGroupDataTable : TypedTable<L_UserGroupRow>
        {
            public L_UserGroupDataTable()
                : base("L_UserGroup", "GroupID:System.Int32", "GroupName")
            {
            }
        }

        public class L_UserGroupRow : TypedRow
        {
            internal L_UserGroupRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        public class L_ModuleInfoDataTable : TypedTable<L_ModuleInfoRow>
        {
            public L_ModuleInfoDataTable()
                : base("L_ModuleInfo", "ModuleID:System.Int32", "ModuleName")
            {
            }
        }

        public class L_ModuleInfoRow : TypedRow
        {
            internal L_ModuleInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ModuleID
            {
                get { return Get<int>("ModuleID"); }
            }

            public string ModuleName
            {
                get { return Get<string>("ModuleName"); }
            }
        }

        /// <summary>
        /// Filled one module at a time by GetAuthByModuleID. AuthName is also the value
        /// CheckHaveAuth uses to look a right up.
        /// </summary>
        public class L_AuthInfoDataTable : TypedTable<L_AuthInfoRow>
        {
            public L_AuthInfoDataTable()
                : base("L_AuthInfo", "AuthID:System.Int32", "ModuleID:System.Int32", "AuthName", "Description", "DefaultHave:System.Boolean")
            {
            }
        }

        public class L_AuthInfoRow : TypedRow
        {
            internal L_AuthInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int AuthID
            {
                get { return Get<int>("AuthID"); }
            }

            public string AuthName
            {
                get { return Get<string>("AuthName"); }
            }

            public string Description
            {
                get { return Get<string>("Description"); }
            }

            public bool DefaultHave
            {
                get { return Get<bool>("DefaultHave"); }
            }

            /// <summary>
            /// Lets a caller test the Description column for null before reading it through the
            /// Description property.
            /// </summary>
            public bool IsDescriptionNull()
            {
                return IsNull("Description");
            }
        }

        /// <summary>
        /// Holds raw GroupID and AuthID pairs read by GetGroupAuthByGroupID. This is the only table
        /// here that creates new rows, and its row type is the only one with setters.
        /// </summary>
        public class L_GroupAuthDataTable : TypedTable<L_GroupAuthRow>
        {
            public L_GroupAuthDataTable()
                : base("L_GroupAuth", "GroupID:System.Int32", "AuthID:System.Int32")
            {
            }

            public L_GroupAuthRow NewL_GroupAuthRow()
            {
                // The cast throws InvalidCastException unless the base table builds rows of type
                // L_GroupAuthRow.
                return (L_GroupAuthRow)NewRow();
            }
        }

        public class L_GroupAuthRow : TypedRow
        {
            internal L_GroupAuthRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int GroupID
            {
                get { return Get<int>("GroupID"); }
                // The setter writes through the row's string indexer, using the column name.
                set { this["GroupID"] = value; }
            }

            public int AuthID
            {
                get { return Get<int>("AuthID"); }
                set { this["AuthID"] = value; }
            }
        }
    }
}

namespace DataAccess.UserManager.UserManagerDALTableAdapters
{
    public class UserInfoTableAdapter
    {
        /// <summary>
        /// The trailing space lets each method append its WHERE or ORDER BY clause directly. The
        /// inner join with L_UserGroup drops any user whose GroupID matches no group. The left
        /// joins keep users without a department or job title and give them a null DeptName or
        /// JobTitleName.
        /// </summary>
        private const string Select = "SELECT u.UserID, u.UserName, u.Password, u.GroupID, g.GroupName, u.DeptID, d.DeptName, u.JobTitleID, j.JobTitleName, u.Email, u.LS "
            + "FROM L_UserInfo u JOIN L_UserGroup g ON g.GroupID = u.GroupID LEFT JOIN L_Dept d ON d.DeptID = u.DeptID LEFT JOIN L_JobTitle j ON j.JobTitleID = u.JobTitleID ";

        public UserManagerDAL.UserInfoDataTable GetUserByID(string userID)
        {
            // Because of the inner join in Select, a user whose GroupID has no L_UserGroup row is
            // not found here even though it exists in L_UserInfo.
            return DBHelper.Fill(new UserManagerDAL.UserInfoDataTable(), Select + "WHERE u.UserID = @p0", userID);
        }

        public UserManagerDAL.UserInfoDataTable GetUserByIDPsw(string userID, string password)
        {
            // Both values are compared in one query, so an unknown id and a wrong password look
            // the same to the caller: no matching row.
            return DBHelper.Fill(new UserManagerDAL.UserInfoDataTable(), Select + "WHERE u.UserID = @p0 AND u.Password = @p1", userID, password);
        }

        public UserManagerDAL.UserInfoDataTable GetUserByType(int userType)
        {
            return DBHelper.Fill(new UserManagerDAL.UserInfoDataTable(), Select + "WHERE u.LS = @p0 ORDER BY u.UserID", userType);
        }

        public UserManagerDAL.UserInfoDataTable GetUserByDeptAndType(int deptID, int userType)
        {
            return DBHelper.Fill(new UserManagerDAL.UserInfoDataTable(), Select + "WHERE u.DeptID = @p0 AND u.LS = @p1 ORDER BY u.UserID", deptID, userType);
        }

        public int GetUserCountByGroupID(int groupID)
        {
            // COUNT(*) always yields one row, so Scalar has a value to convert. The query reads
            // L_UserInfo alone, so it also counts users whose group row is absent.
            return System.Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM L_UserInfo WHERE GroupID = @p0", groupID));
        }

        public int Insert(string userID, string userName, string password, string email, int? deptID, int? jobTitleID, int groupID, int ls)
        {
            // deptID and jobTitleID are nullable so a user can be stored without a department or
            // job title. How a null is bound is left to DBHelper.
            return DBHelper.Execute("INSERT INTO L_UserInfo (UserID, UserName, Password, Email, DeptID, JobTitleID, GroupID, LS) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                userID, userName, password, email, deptID, jobTitleID, groupID, ls);
        }

        /// <summary>
        /// A null password keeps the stored one.
        /// </summary>
        public int Update(string userID, string userName, string password, string email, int? deptID, int? jobTitleID, int groupID, int ls)
        {
            // Only Password is guarded by COALESCE. Email, DeptID, JobTitleID and the other
            // columns take the passed values as they are, so a caller must pass the current value
            // of any field it does not mean to change.
            return DBHelper.Execute("UPDATE L_UserInfo SET UserName = @p1, Password = COALESCE(@p2, Password), Email = @p3, DeptID = @p4, JobTitleID = @p5, GroupID = @p6, LS = @p7 WHERE UserID = @p0",
                userID, userName, password, email, deptID, jobTitleID, groupID, ls);
        }

        public int UpdateEmail(string userID, string email)
        {
            // Changes Email alone. A userID that matches no row updates nothing.
            return DBHelper.Execute("UPDATE L_UserInfo SET Email = @p1 WHERE UserID = @p0", userID, email);
        }

        public int Delete(string userID)
        {
            return DBHelper.Execute("DELETE FROM L_UserInfo WHERE UserID = @p0", userID);
        }
    }

    public class GroupAuthTableAdapter
    {
        public bool CheckHaveAuth(int groupID, string authName)
        {
            // Returns true whenever Scalar returns anything but null. The query selects the
            // constant 1 for a grant whose right has the given AuthName, so rights are matched by
            // name, not by AuthID.
            return DBHelper.Scalar("SELECT 1 FROM L_GroupAuth g JOIN L_AuthInfo a ON a.AuthID = g.AuthID WHERE g.GroupID = @p0 AND a.AuthName = @p1", groupID, authName) != null;
        }

        public UserManagerDAL.GroupAuthDetailDataTable GetGroupAuthDetailByGroupID(int groupID)
        {
            // ModuleID comes from L_AuthInfo through the join. A grant whose AuthID has no
            // L_AuthInfo row is left out here but still appears in GetGroupAuthByGroupID.
            return DBHelper.Fill(new UserManagerDAL.GroupAuthDetailDataTable(), "SELECT a.ModuleID, a.AuthID FROM L_GroupAuth g JOIN L_AuthInfo a ON a.AuthID = g.AuthID WHERE g.GroupID = @p0 ORDER BY a.AuthID", groupID);
        }

        public UserManagerDAL.L_GroupAuthDataTable GetGroupAuthByGroupID(int groupID)
        {
            return DBHelper.Fill(new UserManagerDAL.L_GroupAuthDataTable(), "SELECT GroupID, AuthID FROM L_GroupAuth WHERE GroupID = @p0 ORDER BY AuthID", groupID);
        }

        public int DeleteByGroupID(int groupID)
        {
            // Removes every right of the group. Calling this before a series of Insert calls
            // replaces a group's rights; Insert alone only adds rows.
            return DBHelper.Execute("DELETE FROM L_GroupAuth WHERE GroupID = @p0", groupID);
        }

        public int Insert(int groupID, int authID)
        {
            // Adds one grant. Whether a repeated GroupID and AuthID pair is rejected depends on
            // the database.
            return DBHelper.Execute("INSERT INTO L_GroupAuth (GroupID, AuthID) VALUES (@p0, @p1)", groupID, authID);
        }
    }

    public class ModuleInfoTableAdapter
    {
        public UserManagerDAL.L_ModuleInfoDataTable GetAllModule()
        {
            return DBHelper.Fill(new UserManagerDAL.L_ModuleInfoDataTable(), "SELECT ModuleID, ModuleName FROM L_ModuleInfo ORDER BY ModuleID");
        }
    }

    public class AuthInfoTableAdapter
    {
        public UserManagerDAL.L_AuthInfoDataTable GetAuthByModuleID(int moduleID)
        {
            // Ordered by AuthID, the same order the group-rights queries use.
            return DBHelper.Fill(new UserManagerDAL.L_AuthInfoDataTable(), "SELECT AuthID, ModuleID, AuthName, Description, DefaultHave FROM L_AuthInfo WHERE ModuleID = @p0 ORDER BY AuthID", moduleID);
        }
    }

    public class DeptTableAdapter
    {
        /// <summary>
        /// The self-join pairs each department with its parent. A department whose ParentID matches
        /// no DeptID keeps its row through the left join, with a null ParentName.
        /// </summary>
        private const string Select = "SELECT d.DeptID, d.DeptName, d.ParentID, p.DeptName AS ParentName FROM L_Dept d LEFT JOIN L_Dept p ON p.DeptID = d.ParentID ";

        public UserManagerDAL.L_DeptDataTable GetAllDept()
        {
            return DBHelper.Fill(new UserManagerDAL.L_DeptDataTable(), Select + "ORDER BY d.DeptID");
        }

        public UserManagerDAL.L_DeptDataTable GetDeptByID(int deptID)
        {
            return DBHelper.Fill(new UserManagerDAL.L_DeptDataTable(), Select + "WHERE d.DeptID = @p0", deptID);
        }

        public int GetChildCount(int deptID)
        {
            // Counts direct children only. A department with one child that itself has children
            // gives 1.
            return System.Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM L_Dept WHERE ParentID = @p0", deptID));
        }

        public int Insert(string deptName, int parentID)
        {
            // DeptID is left out of the column list, so its value comes from the database.
            // parentID is a plain int with no null option.
            return DBHelper.Execute("INSERT INTO L_Dept (DeptName, ParentID) VALUES (@p0, @p1)", deptName, parentID);
        }

        public int Update(int deptID, string deptName, int parentID)
        {
            return DBHelper.Execute("UPDATE L_Dept SET DeptName = @p1, ParentID = @p2 WHERE DeptID = @p0", deptID, deptName, parentID);
        }

        public int Delete(int deptID)
        {
            // This statement removes only the one row and does not touch child rows. Any children
            // that remain then show a null ParentName through the left join. GetChildCount lets a
            // caller check for children first.
            return DBHelper.Execute("DELETE FROM L_Dept WHERE DeptID = @p0", deptID);
        }
    }

    public class JobTitleTableAdapter
    {
        public UserManagerDAL.L_JobTitleDataTable GetAllJobTitle()
        {
            return DBHelper.Fill(new UserManagerDAL.L_JobTitleDataTable(), "SELECT JobTitleID, JobTitleName FROM L_JobTitle ORDER BY JobTitleID");
        }
    }

    public class UserGroupTableAdapter
    {
        public UserManagerDAL.L_UserGroupDataTable GetAllUserGroup()
        {
            return DBHelper.Fill(new UserManagerDAL.L_UserGroupDataTable(), "SELECT GroupID, GroupName FROM L_UserGroup ORDER BY GroupID");
        }
    }
}

using System.Data;

namespace DataAccess.UserManager
{
    /// <summary>
    /// Users, groups and the rights of each group.
    /// </summary>
    public partial class UserManagerDAL : DataSet
    {
        public class UserInfoDataTable : TypedTable<UserInfoRow>
        {
            public UserInfoDataTable()
                : base("UserInfo", "UserID", "UserName", "GroupID:System.Int32", "LS:System.Int32", "Email")
            {
            }
        }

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

            public int LS
            {
                get { return Get<int>("LS"); }
            }

            public string Email
            {
                get { return Get<string>("Email"); }
            }
        }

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
    }
}

namespace DataAccess.UserManager.UserManagerDALTableAdapters
{
    public class UserInfoTableAdapter
    {
        private const string Select = "SELECT UserID, UserName, GroupID, LS, Email FROM L_UserInfo ";

        public UserManagerDAL.UserInfoDataTable GetUserByID(string userID)
        {
            return DBHelper.Fill(new UserManagerDAL.UserInfoDataTable(), Select + "WHERE UserID = @p0", userID);
        }

        public UserManagerDAL.UserInfoDataTable GetUserByIDPsw(string userID, string password)
        {
            return DBHelper.Fill(new UserManagerDAL.UserInfoDataTable(), Select + "WHERE UserID = @p0 AND Password = @p1", userID, password);
        }
    }

    public class GroupAuthTableAdapter
    {
        public bool CheckHaveAuth(int groupID, string authName)
        {
            return DBHelper.Scalar("SELECT 1 FROM L_GroupAuth g JOIN L_AuthInfo a ON a.AuthID = g.AuthID WHERE g.GroupID = @p0 AND a.AuthName = @p1", groupID, authName) != null;
        }

        public UserManagerDAL.GroupAuthDetailDataTable GetGroupAuthDetailByGroupID(int groupID)
        {
            return DBHelper.Fill(new UserManagerDAL.GroupAuthDetailDataTable(), "SELECT a.ModuleID, a.AuthID FROM L_GroupAuth g JOIN L_AuthInfo a ON a.AuthID = g.AuthID WHERE g.GroupID = @p0 ORDER BY a.AuthID", groupID);
        }
    }
}

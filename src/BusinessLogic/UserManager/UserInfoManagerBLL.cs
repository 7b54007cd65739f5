using System.Data;
using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;
using DataAccess.DetailFill.DetailFillDALTableAdapters;

namespace BusinessLogic.UserManager
{
    public partial class UserInfoManagerBLL
    {
        private UserInfoTableAdapter adapter = new UserInfoTableAdapter();

        public bool CheckUserID(string userID)
        {
            return adapter.GetUserByID(userID).Count > 0;
        }

        public UserManagerDAL.UserInfoDataTable GetUserByIDPsw(string userID, string password)
        {
            return adapter.GetUserByIDPsw(userID, password);
        }

        public UserManagerDAL.UserInfoDataTable GetUserByID(string userID)
        {
            return adapter.GetUserByID(userID);
        }

        /// <summary>
        /// The users of one type (L_UserInfo.LS: 1 users of this system, 0 the others).
        /// </summary>
        public UserManagerDAL.UserInfoDataTable GetUserByType(int userType)
        {
            return adapter.GetUserByType(userType);
        }

        public UserManagerDAL.UserInfoDataTable GetUserByDeptAndType(int deptID, int userType)
        {
            return adapter.GetUserByDeptAndType(deptID, userType);
        }

        public int GetUserCountByGroupID(int groupID)
        {
            return adapter.GetUserCountByGroupID(groupID);
        }

        public int InsertUser(string UserID, string UserName, string Password, string Email, int? DeptID, int? JobTitleID, int GroupID, int LS)
        {
            return adapter.Insert(UserID, UserName, Password, Email, DeptID, JobTitleID, GroupID, LS);
        }

        /// <summary>
        /// The edit form never shows the stored password, so a blank one leaves it unchanged.
        /// </summary>
        public int UpdateUser(string UserID, string UserName, string Password, string Email, int? DeptID, int? JobTitleID, int GroupID, int LS)
        {
            return adapter.Update(UserID, UserName, string.IsNullOrEmpty(Password) ? null : Password, Email, DeptID, JobTitleID, GroupID, LS);
        }

        public int DeleteUser(string UserID)
        {
            return adapter.Delete(UserID);
        }

        public int ChangeEmail(string newEmail, string userID)
        {
            return adapter.UpdateEmail(userID, newEmail);
        }

        /// <summary>The user's short (display) name; an unknown ID comes back unchanged.</summary>
        public string GetUserInShortByUserIDString(string userID)
        {
            UserManagerDAL.UserInfoDataTable user = adapter.GetUserByID(userID);
            return user.Count > 0 ? user[0].UserName : userID;
        }

        /// <summary>The user's e-mail address; null when the user has none or does not exist.</summary>
        public string GetUserEmailByUserID(string userID)
        {
            UserManagerDAL.UserInfoDataTable user = adapter.GetUserByID(userID);
            return user.Count > 0 ? user[0].Email : null;
        }

        /// <summary>The users of a department (UserID, UserName), for the team leader and member lists.</summary>
        public DataTable GetUserListByDeptID(int deptID)
        {
            return new UserTableAdapter().GetUserListByDeptID(deptID);
        }
    }
}

using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;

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
    }
}

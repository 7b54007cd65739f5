using System.Data;
using DataAccess.UserManager;
using DataAccess.DetailFill.DetailFillDALTableAdapters;

namespace BusinessLogic.UserManager
{
    /// <summary>
    /// The user members DetailFill and TeamBuild call.
    /// </summary>
    public partial class UserInfoManagerBLL
    {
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

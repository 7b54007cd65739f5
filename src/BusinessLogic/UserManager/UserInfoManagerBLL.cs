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
    }
}

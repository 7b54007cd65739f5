/*
 * Returns every user group through one adapter that the manager creates and reuses.
 */
using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;

namespace BusinessLogic.UserManager
{
    public partial class UserGroupManagerBLL
    {
        private UserGroupTableAdapter adapter = new UserGroupTableAdapter();

        public UserManagerDAL.L_UserGroupDataTable GetAllUserGroup()
        {
            return adapter.GetAllUserGroup();
        }
    }
}

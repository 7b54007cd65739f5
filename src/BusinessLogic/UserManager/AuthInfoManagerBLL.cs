/*
 * Returns the authorization rows of one module by passing its ID to the manager's adapter.
 */
using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;

namespace BusinessLogic.UserManager
{
    public partial class AuthInfoManagerBLL
    {
        private AuthInfoTableAdapter adapter = new AuthInfoTableAdapter();

        public UserManagerDAL.L_AuthInfoDataTable GetAuthByModuleID(int moduleID)
        {
            return adapter.GetAuthByModuleID(moduleID);
        }
    }
}

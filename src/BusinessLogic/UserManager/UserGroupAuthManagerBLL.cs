/*
 * Links user groups to rights. It reads a group's rights in detail or raw form, and checks one
 * right by page title. It can delete all of a group's rows or insert one row at a time, all
 * through one shared adapter.
 */
using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;

namespace BusinessLogic.UserManager
{
    public partial class UserGroupAuthManagerBLL
    {
        private GroupAuthTableAdapter adapter = new GroupAuthTableAdapter();

        /// <summary>
        /// Whether the group holds the right named by the page title.
        /// </summary>
        public bool CheckHaveAuth(int groupID, string pageTitle)
        {
            // The right is matched by page title, not by an ID.
            return adapter.CheckHaveAuth(groupID, pageTitle);
        }

        public UserManagerDAL.GroupAuthDetailDataTable GetGroupAuthDetailByGroupID(int groupID)
        {
            return adapter.GetGroupAuthDetailByGroupID(groupID);
        }

        public UserManagerDAL.L_GroupAuthDataTable GetGroupAuthByGroupID(int groupID)
        {
            return adapter.GetGroupAuthByGroupID(groupID);
        }

        /// <summary>
        /// Removes every right of the group in one call.
        /// </summary>
        public int DeleteByGroupID(int groupID)
        {
            return adapter.DeleteByGroupID(groupID);
        }

        public int CreateGroupAuth(UserManagerDAL.L_GroupAuthRow row)
        {
            // Only the row's GroupID and AuthID reach the insert; its other columns are ignored.
            return adapter.Insert(row.GroupID, row.AuthID);
        }
    }
}

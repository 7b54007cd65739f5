/*
 * Returns every job title through one adapter that the manager creates and reuses.
 */
using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;

namespace BusinessLogic.UserManager
{
    public partial class JobTitleManagerBLL
    {
        private JobTitleTableAdapter adapter = new JobTitleTableAdapter();

        public UserManagerDAL.L_JobTitleDataTable GetAllJobTitle()
        {
            return adapter.GetAllJobTitle();
        }
    }
}

/*
 * Returns the whole module list through one adapter that the manager creates and reuses.
 */
using DataAccess.UserManager;
using DataAccess.UserManager.UserManagerDALTableAdapters;

namespace BusinessLogic.UserManager
{
    public partial class ModuleInfoManagerBLL
    {
        private ModuleInfoTableAdapter adapter = new ModuleInfoTableAdapter();

        public UserManagerDAL.L_ModuleInfoDataTable GetAllModule()
        {
            return adapter.GetAllModule();
        }
    }
}

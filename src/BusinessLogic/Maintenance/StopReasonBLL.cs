using DataAccess.Maintenance;
using DataAccess.Maintenance.MaintenanceDALTableAdapters;

namespace BusinessLogic.Maintenance
{
    /// <summary>The stop reasons (seed data), with their reason type (1 = supplier kind).</summary>
    public partial class StopReasonBLL
    {
        public MaintenanceDAL.L_StopReasonDataTable GetAllStopReason()
        {
            return new L_StopReasonTableAdapter().GetAllStopReason();
        }
    }
}

using DataAccess.Maintenance;
using DataAccess.Maintenance.MaintenanceDALTableAdapters;

namespace BusinessLogic.Maintenance
{
    /// <summary>
    /// Analysis or prevention categories of a stop reason. A general category (for all stop reasons:
    /// "-1" in the filter, "" in the form, -1 for the Analysis and Prevent steps) is stored with stop
    /// reason -1 and read back with a null stop reason.
    /// </summary>
    public abstract class CategoryBLL
    {
        public const int AllStopReasons = -1;

        private L_CategoryTableAdapter adapter;

        protected CategoryBLL(string kind)
        {
            adapter = new L_CategoryTableAdapter(kind);
        }

        /// <summary>The categories of one stop reason, the general ones for -1, all for null.</summary>
        public MaintenanceDAL.L_CategoryDataTable GetCategoryByStopReasonID(int? stopReasonID)
        {
            return stopReasonID == null ? adapter.GetAll() : adapter.GetByStopReasonID(stopReasonID.Value);
        }

        /// <summary>The selected category; none when nothing is selected.</summary>
        public MaintenanceDAL.L_CategoryDataTable GetCategoryByID(int? typeID)
        {
            return typeID == null ? new MaintenanceDAL.L_CategoryDataTable() : adapter.GetByID(typeID.Value);
        }

        /// <param name="stopReasonID">The form's choice: a stop reason, or null/"" for all.</param>
        public int InsertCategory(string typeName, string stopReasonID)
        {
            return adapter.Insert(typeName, StoredStopReason(stopReasonID));
        }

        public int UpdateCategory(string typeName, string stopReasonID, int typeID)
        {
            return adapter.Update(typeName, StoredStopReason(stopReasonID), typeID);
        }

        private static int StoredStopReason(string stopReasonID)
        {
            return string.IsNullOrEmpty(stopReasonID) ? AllStopReasons : int.Parse(stopReasonID);
        }

        public int DeleteCategory(int typeID)
        {
            return adapter.Delete(typeID);
        }
    }

    /// <summary>Analysis categories (L_AnalysisType).</summary>
    public partial class AnalysisTypeBLL : CategoryBLL
    {
        public AnalysisTypeBLL() : base("Analysis")
        {
        }
    }

    /// <summary>Correction and prevention categories (L_PreventType).</summary>
    public partial class PreventTypeBLL : CategoryBLL
    {
        public PreventTypeBLL() : base("Prevent")
        {
        }
    }
}

using DataAccess.Maintenance;
using DataAccess.Maintenance.MaintenanceDALTableAdapters;

namespace BusinessLogic.Maintenance
{
    public partial class LineInfoManagerBLL
    {
        private L_LineInfoTableAdapter adapter = new L_LineInfoTableAdapter();

        /// <summary>Lines whose name contains the pattern ('%' as wildcard).</summary>
        public MaintenanceDAL.L_LineInfoDataTable GetAllLineNameBy(string namePattern)
        {
            return adapter.GetLineInfoByName(namePattern ?? "");
        }

        /// <summary>The line list: lines whose name contains lineName, all lines for null.</summary>
        public MaintenanceDAL.L_LineInfoDataTable GetLineInfoByLineName(string lineName)
        {
            return adapter.GetLineInfoByName(lineName);
        }

        /// <summary>The selected line; none when nothing is selected.</summary>
        public MaintenanceDAL.L_LineInfoDataTable GetLineInfoByID(int? lineID)
        {
            return lineID == null ? new MaintenanceDAL.L_LineInfoDataTable() : adapter.GetLineInfoByID(lineID.Value);
        }

        public int InsertLineInfo(string lineName)
        {
            return adapter.Insert(lineName);
        }

        public int UpdateLineInfo(string lineName, int lineID)
        {
            return adapter.Update(lineName, lineID);
        }

        public int DeleteLineInfo(int lineID)
        {
            return adapter.Delete(lineID);
        }
    }
}

using System.Data;

namespace DataAccess.ReportCenter
{
    /// <summary>
    /// The line stops as the reports read them. This file holds what the AutoComplete service needs:
    /// the line-stop IDs (other columns a query returns are added to the table by Fill).
    /// </summary>
    public partial class ReportCenterDAL : DataSet
    {
        public partial class L_StopInfoDetailDataTable : TypedTable<L_StopInfoDetailRow>
        {
            public L_StopInfoDetailDataTable()
                : base("L_StopInfoDetail", "LineStopID")
            {
            }
        }

        public partial class L_StopInfoDetailRow : TypedRow
        {
            internal L_StopInfoDetailRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string LineStopID
            {
                get { return Get<string>("LineStopID"); }
            }
        }
    }
}

namespace DataAccess.ReportCenter.ReportCenterDALTableAdapters
{
    public partial class L_StopInfoDetailTableAdapter
    {
        public ReportCenterDAL.L_StopInfoDetailDataTable GetAllLineStopID()
        {
            return DBHelper.Fill(new ReportCenterDAL.L_StopInfoDetailDataTable(), "SELECT LineStopID FROM L_StopInfoDetail ORDER BY LineStopID");
        }
    }
}

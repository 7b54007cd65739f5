using System.Data;
using DataAccess.ReportCenter.ReportCenterDALTableAdapters;

namespace BusinessLogic.ReportCenter
{
    /// <summary>
    /// The stops each supplier caused in a month or a quarter, one row per stop and supplier with its
    /// StopTime; a null filter is no filter.
    /// </summary>
    public class SupplierReportStat
    {
        private readonly SupplierStatTableAdapter adapter = new SupplierStatTableAdapter();

        public DataTable GetSupplierStatReportTableByMonthAndOther(int year, int month, string lineName, string productName, string supplierID, string stopReasonName, string productCategory)
        {
            return adapter.GetSupplierStopTime(year, month, month, lineName, productName, supplierID, stopReasonName, productCategory);
        }

        public DataTable GetSupplierStatReportTableByQuarterAndOther(int year, int quarter, string lineName, string productName, string supplierID, string stopReasonName, string productCategory)
        {
            return adapter.GetSupplierStopTime(year, quarter * 3 - 2, quarter * 3, lineName, productName, supplierID, stopReasonName, productCategory);
        }
    }
}

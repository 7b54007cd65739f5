/*
 * Feeds the line-stop report. It supplies the lists its filters offer through one shared
 * report-list adapter. It passes a filter object field by field to the line-stop event query. It
 * also fetches the two main report tables of one stop by its ID, building a new adapter on each of
 * those calls.
 */
using System.Data;
using DataAccess.ReportCenter;
using DataAccess.ReportCenter.ReportCenterDALTableAdapters;

namespace BusinessLogic.ReportCenter
{
    /// <summary>The line-stop query and the line-stop report, and the lists the report filters offer.</summary>
    public class LineStopReportBLL
    {
        /// <summary>
        /// The adapter is shared by every filter-list method of this object.
        /// </summary>
        private readonly ReportListTableAdapter lists = new ReportListTableAdapter();

        public DataTable GetAllLineName()
        {
            return lists.GetAllLineName();
        }

        public DataTable GetAllProductCategory()
        {
            return lists.GetAllProductCategory();
        }

        /// <summary>
        /// The product names depend on productCategory, which is passed on unchanged.
        /// </summary>
        public DataTable GetAllProductNameBy(string productCategory)
        {
            return lists.GetAllProductNameBy(productCategory);
        }

        public DataTable GetAllStopReason()
        {
            return lists.GetAllStopReason();
        }

        public ReportCenterDAL.LineStopEventDataTable GetDetailsReportByPara(LineStopDetailParameter Parameter)
        {
            // Each comparison code travels next to its value: mark1 with roundTime, and mark2 with
            // stopTime. For example, mark1 = 2 and roundTime = 30 ask for round times of at least
            // 30. The argument order must match the adapter's.
            return new LineStopEventTableAdapter().GetLineStopEvent(Parameter.supplierID, Parameter.lineStopTimeFrom, Parameter.lineStopTimeTo,
                Parameter.lineName, Parameter.productCategory, Parameter.productName, Parameter.stopReasonName,
                Parameter.mark1, Parameter.roundTime, Parameter.mark2, Parameter.stopTime);
        }

        /// <summary>
        /// Both main report tables are looked up by the stop's string ID.
        /// </summary>
        public ReportCenterDAL.StopInfoDetailMainReportDataTable GetBasicInfoMainReportTableByID(string lineStopID)
        {
            return new StopInfoDetailMainReportTableAdapter().GetByLineStopID(lineStopID);
        }

        public ReportCenterDAL.TrackMainReportDataTable GetTrackMainReportTableByID(string lineStopID)
        {
            return new TrackMainReportTableAdapter().GetByLineStopID(lineStopID);
        }
    }
}

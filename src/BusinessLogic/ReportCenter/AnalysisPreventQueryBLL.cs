/*
 * Serves the analysis and prevention query. Two lists for its category filters come from one
 * shared report-list adapter. The filtered query and a measure's sign-off rows each use a new
 * adapter per call.
 */
using System.Data;
using DataAccess.ReportCenter;
using DataAccess.ReportCenter.ReportCenterDALTableAdapters;

namespace BusinessLogic.ReportCenter
{
    /// <summary>The tracked analysis and prevention pairs, and a measure's finish sign-off.</summary>
    public class AnalysisPreventQueryBLL
    {
        private readonly ReportListTableAdapter lists = new ReportListTableAdapter();

        public DataTable GetAllAnalysisCategory()
        {
            return lists.GetAllAnalysisTypeName();
        }

        public DataTable GetAllPreventCategory()
        {
            return lists.GetAllPreventTypeName();
        }

        public DataTable GetAnalysisPreventByParameter(AnalysisPreventParameterBll Parameter)
        {
            // mark decides whether isAgree filters at all. With mark 1 and isAgree true, true is
            // passed, so only agreeing verdicts come back. Any other mark, such as 0, passes null
            // in its place.
            return new AnalysisPreventTableAdapter().GetAnalysisPrevent(Parameter.stopReasonName, Parameter.analysisTypeName, Parameter.preventCategoryName,
                Parameter.lineStopTimeFrom, Parameter.lineStopTimeTo, Parameter.mark == 1 ? (bool?)Parameter.isAgree : null);
        }

        public ReportCenterDAL.L_FinishedDateDataTable GetFinishedDateByPreventID(int preventID)
        {
            return new L_FinishedDateTableAdapter().GetFinishedDateByPreventID(preventID);
        }
    }
}

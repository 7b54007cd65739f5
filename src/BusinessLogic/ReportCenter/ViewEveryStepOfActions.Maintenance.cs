using DataAccess.ReportCenter;
using DataAccess.ReportCenter.ReportCenterDALTableAdapters;

namespace BusinessLogic.ReportCenter
{
    /// <summary>The members the AutoComplete service (Maintenance) calls.</summary>
    public partial class ViewEveryStepOfActions
    {
        public ReportCenterDAL.L_StopInfoDetailDataTable GetAllLineStopID()
        {
            return new L_StopInfoDetailTableAdapter().GetAllLineStopID();
        }
    }
}

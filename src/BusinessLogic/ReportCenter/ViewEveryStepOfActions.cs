/*
 * Backs the view of a stop's progress. It offers a built-in list of the five working states for
 * the state filter, and a filtered list of stops. Per stop, it returns one query per step: detail,
 * team, work-around, analyses, preventions and trackings. The step methods take the whole filter
 * struct but read only lineStopId from it, apart from the tracking step, which also reads
 * isFinished. A single shared adapter serves every query except the list of stop IDs.
 */
using System.Data;
using DataAccess.ReportCenter;
using DataAccess.ReportCenter.ReportCenterDALTableAdapters;

namespace BusinessLogic.ReportCenter
{
    /// <summary>The stops by state and filters, and the record of each step of one stop.</summary>
    public partial class ViewEveryStepOfActions
    {
        /// <summary>
        /// Shared by the stop list and every step query of this object.
        /// </summary>
        private readonly EveryStepTableAdapter adapter = new EveryStepTableAdapter();

        /// <summary>The states a stop moves through, in state order 1 to 5; state 6 is the finished one.</summary>
        public DataTable GetAllActionState()
        {
            // The table is built in memory with no database call.
            DataTable table = new DataTable("ActionState");
            table.Columns.Add("State", typeof(int));
            table.Columns.Add("StateName");
            // The names' positions fix the state numbers: the entry at index i is stored as state
            // i + 1.
            string[] names = { "Detail Fill", "Team Build", "Work Around", "Reason Analysis", "Prevent Measure" };
            for (int i = 0; i < names.Length; i++)
            {
                // i = 0 gives state 1 "Detail Fill", and i = 4 gives state 5 "Prevent Measure".
                // State 6 is never added.
                table.Rows.Add(i + 1, names[i]);
            }
            return table;
        }

        public DataTable GetAllInfoByQueryParameter(ViewEveryStepOfActionsParameterBLL aa)
        {
            // The arguments must follow the adapter's order. currentState 0 stands for every
            // state, as the struct documents.
            return adapter.GetLineStops(aa.currentState, aa.isFinished, aa.lineStopTimeFrom, aa.lineStopTimeTo, aa.lineName, aa.productCategory,
                aa.product, aa.stopReasonName, aa.lineStopId);
        }

        public DataTable GetFirstSteps(ViewEveryStepOfActionsParameterBLL ViewEveryStepOfActionsParameter)
        {
            // Only lineStopId is read, so a caller needs to set only that field for this and the
            // other step methods.
            return adapter.GetDetail(ViewEveryStepOfActionsParameter.lineStopId);
        }

        public DataTable GetSecondSteps(ViewEveryStepOfActionsParameterBLL ViewEveryStepOfActionsParameter)
        {
            return adapter.GetTeam(ViewEveryStepOfActionsParameter.lineStopId);
        }

        public DataTable GetThirdSteps(ViewEveryStepOfActionsParameterBLL ViewEveryStepOfActionsParameter)
        {
            return adapter.GetRound(ViewEveryStepOfActionsParameter.lineStopId);
        }

        public DataTable GetForthSteps(ViewEveryStepOfActionsParameterBLL ViewEveryStepOfActionsParameter)
        {
            return adapter.GetAnalyses(ViewEveryStepOfActionsParameter.lineStopId);
        }

        public DataTable GetFiveSteps(ViewEveryStepOfActionsParameterBLL ViewEveryStepOfActionsParameter)
        {
            return adapter.GetPreventions(ViewEveryStepOfActionsParameter.lineStopId);
        }

        /// <summary>The trackings of the stop; for a finished stop only the one that passed it.</summary>
        public DataTable GetSixSteps(ViewEveryStepOfActionsParameterBLL ViewEveryStepOfActionsParameter)
        {
            // isFinished is passed along with the ID, so the same stop can return different
            // tracking rows depending on that flag.
            return adapter.GetTracks(ViewEveryStepOfActionsParameter.lineStopId, ViewEveryStepOfActionsParameter.isFinished);
        }

        public ReportCenterDAL.L_StopInfoDetailDataTable GetAllLineStopID()
        {
            // Uses its own new adapter rather than the shared one.
            return new L_StopInfoDetailTableAdapter().GetAllLineStopID();
        }
    }
}

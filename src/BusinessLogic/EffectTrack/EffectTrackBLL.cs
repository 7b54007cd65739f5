using System.Data;
using DataAccess.Action.CommonInActDALTableAdapters;
using DataAccess.EffectTrack.EffectTrackDALTableAdapters;

namespace BusinessLogic.EffectTrack
{
    /// <summary>
    /// The effect tracking (task type 6) of the stops at CurrState 5: the tracker judges each analysis
    /// and its measure; all passed finishes the stop, any failed sends it back to analysis.
    /// </summary>
    public partial class EffectTrackBLL
    {
        private TrackContentTableAdapter adapter = new TrackContentTableAdapter();

        /// <summary>The user's stops of the task type at the state, closed or not.</summary>
        public DataTable GetTrackTask(string userID, int currState, bool isClosed, int taskType)
        {
            return GetTrackTaskByID(userID, currState, isClosed, taskType, "");
        }

        /// <summary>As GetTrackTask, of the stops whose ID contains lineStopID.</summary>
        public DataTable GetTrackTaskByID(string userID, int currState, bool isClosed, int taskType, string lineStopID)
        {
            return new StopInfoDetailTableAdapter().GetTaskStops(userID, taskType, lineStopID, "s.CurrState = @p3 AND s.IsClosed = @p4", currState, isClosed);
        }

        /// <summary>The stop's details (the form over the selected stop).</summary>
        public DataTable GetTrackDetail(string lineStopID)
        {
            return new StopInfoDetailTableAdapter().GetStopDetailByID(lineStopID);
        }

        /// <summary>The items to judge: each open analysis with its measure, stop reason (StopReasonTypeID) and description.</summary>
        public DataTable GetTrackContent(string lineStopID)
        {
            return adapter.GetTrackContent(lineStopID);
        }

        public int InsertTrackContent(string lineStopID, string userID, string trackContent, bool isAgree)
        {
            return adapter.Insert(lineStopID, userID, trackContent, isAgree);
        }

        public int InsertTrackDetail(int trackID, int effectAnalysisID, int effectPreventID)
        {
            return adapter.InsertDetail(trackID, effectAnalysisID, effectPreventID);
        }

        public int UpdateIsAgree(bool isAgree, int trackID)
        {
            return adapter.UpdateIsAgree(isAgree, trackID);
        }

        public int DeleteTrackContentByTrackID(int trackID)
        {
            return adapter.DeleteByTrackID(trackID);
        }

        public int DeleteTrackContent(string lineStopID)
        {
            return adapter.DeleteByLineStopID(lineStopID);
        }
    }
}

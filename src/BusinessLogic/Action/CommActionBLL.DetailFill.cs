using DataAccess.DetailFill.DetailFillDALTableAdapters;

namespace BusinessLogic.Action
{
    /// <summary>
    /// The CommActionBLL members DetailFill calls.
    /// </summary>
    public partial class CommActionBLL
    {
        /// <summary>Sets how far the work on one stop reason of the stop has gone (0: not started).</summary>
        public void ModifyReasonDo(string lineStopID, int reasonDo, int stopReasonID)
        {
            new StopReasonTableAdapter().UpdateReasonDo(lineStopID, reasonDo, stopReasonID);
        }
    }
}

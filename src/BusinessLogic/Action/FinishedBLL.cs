using System;
using System.Web;
using DataAccess.Action;
using DataAccess.Action.FinishedDALTableAdapters;

namespace BusinessLogic.Action
{
    /// <summary>
    /// The finish sign-offs of the prevention measures: an expected date when a measure is recorded,
    /// signed off later with the actual date and a memo.
    /// </summary>
    public partial class FinishedBLL
    {
        private FinishedDateTaskTableAdapter adapter = new FinishedDateTaskTableAdapter();

        /// <summary>The sign-offs of a measure or of the stops like lineStopID (null leaves a filter out; state 0 unfinished, 1 finished).</summary>
        public FinishedDAL.FinishedDateTaskDataTable GetFinishedTask(int? PreventID, string lineStopID, string userID, int? state)
        {
            return adapter.GetFinishedTask(PreventID, lineStopID, userID, state);
        }

        /// <summary>Adds a sign-off of the measure, expected on the date, for the signed-in user.</summary>
        public void InsertNewTask(int preventID, DateTime preFinishedDate)
        {
            HttpContext context = HttpContext.Current;
            string userID = context != null && context.Session != null ? context.Session["UserID"] as string : null;
            adapter.Insert(preventID, preFinishedDate, userID);
        }

        /// <summary>State 1 signs the measure off as finished today, with the memo.</summary>
        public void UpdateState(int state, int preventID, string memo)
        {
            if (state == 1)
            {
                adapter.SetFinished(preventID, memo);
            }
        }

        /// <summary>Stores the memos and a changed expected date; 1 when the expected date changed.</summary>
        public int ModifyTask(int finishedID, DateTime? newDate, DateTime? oldDate, string memo, string historyMemo, string userID, int preventID)
        {
            bool changed = newDate.HasValue && (!oldDate.HasValue || newDate.Value.Date != oldDate.Value.Date);
            adapter.Update(finishedID, changed ? newDate : null, memo, historyMemo);
            return changed ? 1 : 0;
        }

        /// <summary>Row 0: the measure's owner, the mail's recipient; row 1: the user of its sign-off.</summary>
        public static FinishedDAL.FinishedEmailDataTable GetEmail(int preventID)
        {
            return new FinishedDateTaskTableAdapter().GetEmail(preventID);
        }
    }
}

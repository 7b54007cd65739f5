using DataAccess.Action;
using DataAccess.Action.OverDueDateDALTableAdapters;

namespace BusinessLogic.Action
{
    public partial class OverDueBLL
    {
        private OverDueTableAdapter adapter = new OverDueTableAdapter();

        /// <summary>
        /// The overdue sign-offs still to be reminded; state is how many reminders each gets.
        /// </summary>
        public OverDueDateDAL.OverDueDataTable GetDueDate(int state)
        {
            return adapter.GetDueDate(state);
        }

        /// <summary>
        /// Records that the sign-offs of the measure were reminded once more.
        /// </summary>
        public int Update(int preventID, string lineStopID)
        {
            return adapter.Update(preventID, lineStopID);
        }
    }
}

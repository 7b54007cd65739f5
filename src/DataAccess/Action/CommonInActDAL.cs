using System;
using System.Data;

namespace DataAccess.Action.CommonInActDALTableAdapters
{
    public class TaskListTableAdapter
    {
        /// <summary>
        /// Counts of the user's tasks of a type on open stops at the given state, by TaskState.
        /// </summary>
        public DataTable GetPendingTaskCount(string userID, int taskType, int currState)
        {
            return DBHelper.Fill("SELECT t.TaskState, COUNT(DISTINCT t.LineStopID) AS TaskCount FROM L_TaskList t JOIN L_StopInfoDetail s ON s.LineStopID = t.LineStopID"
                + " WHERE t.UserID = @p0 AND t.TaskType = @p1 AND s.CurrState = @p2 AND s.IsClosed = FALSE GROUP BY t.TaskState ORDER BY t.TaskState", userID, taskType, currState);
        }

        public int GetStopCountByCurrState(int currState)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM L_StopInfoDetail WHERE CurrState = @p0 AND IsClosed = FALSE", currState));
        }
    }
}

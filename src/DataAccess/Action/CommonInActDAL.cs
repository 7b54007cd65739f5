using System;
using System.Data;

namespace DataAccess.Action
{
    /// <summary>
    /// A line stop's details as the action steps show them.
    /// </summary>
    public partial class CommonInActDAL : DataSet
    {
        public class LStopInfoDetailDataTable : TypedTable<LStopInfoDetailRow>
        {
            public LStopInfoDetailDataTable()
                : base("LStopInfoDetail", "LineStopID", "CurrState:System.Int32", "IsClosed:System.Boolean")
            {
            }
        }

        public class LStopInfoDetailRow : TypedRow
        {
            internal LStopInfoDetailRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string LineStopID
            {
                get { return Get<string>("LineStopID"); }
            }

            public int CurrState
            {
                get { return Get<int>("CurrState"); }
            }

            public bool IsClosed
            {
                get { return Get<bool>("IsClosed"); }
            }
        }
    }
}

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

        /// <summary>The e-mail addresses of the stop's members of a task type, separated by ";".</summary>
        public string GetEmailByTaskType(string lineStopID, int taskType)
        {
            return (string)DBHelper.Scalar("SELECT string_agg(u.Email, ';') FROM L_TaskList t JOIN L_UserInfo u ON u.UserID = t.UserID"
                + " WHERE t.LineStopID = @p0 AND t.TaskType = @p1 AND u.Email <> ''", lineStopID, taskType) ?? "";
        }

        public bool HasTask(string lineStopID, string userID, int taskType)
        {
            return DBHelper.Scalar("SELECT 1 FROM L_TaskList t JOIN L_StopInfoDetail s ON s.LineStopID = t.LineStopID WHERE t.LineStopID = @p0 AND t.UserID = @p1"
                + " AND t.TaskType = @p2 AND s.IsClosed = FALSE", lineStopID, userID ?? "", taskType) != null;
        }
    }

    public class StopInfoDetailTableAdapter
    {
        /// <summary>A stop's details with the names of its line, product, product type and department.</summary>
        public const string DetailSql = "SELECT s.LineStopID, l.LineName, p.ProductName, t.ProductTypeName, s.LineStopTime, s.LineStartTime, s.RoundTime,"
            + " s.StopTime, d.DeptName, s.Updater, s.TeamLeader, s.CurrState, s.IsClosed FROM L_StopInfoDetail s LEFT JOIN L_LineInfo l ON l.LineID = s.LineID"
            + " LEFT JOIN L_ProductInfo p ON p.ProductID = s.ProductID LEFT JOIN L_ProductType t ON t.ProductTypeID = p.ProductTypeID LEFT JOIN L_Dept d ON d.DeptID = s.DeptID";

        public CommonInActDAL.LStopInfoDetailDataTable GetStopDetailByID(string lineStopID)
        {
            return DBHelper.Fill(new CommonInActDAL.LStopInfoDetailDataTable(), DetailSql + " WHERE s.LineStopID = @p0", lineStopID ?? "");
        }

        /// <summary>
        /// The stops on which the user holds a task of the type, whose ID contains the search text,
        /// and that meet the step's condition (SQL over the alias s, its values as @p3, @p4, ...).
        /// </summary>
        public DataTable GetTaskStops(string userID, int taskType, string search, string condition, params object[] values)
        {
            object[] all = new object[values.Length + 3];
            all[0] = userID ?? "";
            all[1] = taskType;
            all[2] = search ?? "";
            values.CopyTo(all, 3);
            return DBHelper.Fill(DetailSql + " WHERE s.LineStopID IN (SELECT LineStopID FROM L_TaskList WHERE UserID = @p0 AND TaskType = @p1)"
                + " AND s.LineStopID LIKE '%' || @p2 || '%' AND " + condition + " ORDER BY s.LineStopID", all);
        }
    }

    public class StopReasonTableAdapter
    {
        /// <summary>The stop's reasons with their kind and description.</summary>
        public DataTable GetStopReasonByLineStopID(string lineStopID)
        {
            return DBHelper.Fill("SELECT m.LineStopID, m.StopReasonID, r.StopReasonName, r.StopReasonTypeID, m.StopReasonMemo FROM L_StopReasonMemo m"
                + " JOIN L_StopReason r ON r.StopReasonID = m.StopReasonID WHERE m.LineStopID = @p0 ORDER BY m.StopReasonID", lineStopID ?? "");
        }

        public DataTable GetSupplierID(string lineStopID, int stopReasonID)
        {
            return DBHelper.Fill("SELECT SupplierID FROM L_SupplierStopReason WHERE LineStopID = @p0 AND StopReasonID = @p1 ORDER BY SupplierID", lineStopID ?? "", stopReasonID);
        }
    }
}

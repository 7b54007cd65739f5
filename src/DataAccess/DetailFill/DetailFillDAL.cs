/*
 * Reads and updates line stops (L_StopInfoDetail) and the data tied to them: stop reasons with
 * memos, suppliers per reason and task lists, plus department and user pick lists. The report
 * queries share one SELECT with display names joined in and fill a StopInfoDetailReportDataTable
 * whose column specs mirror that SELECT list; the other reads return plain DataTables. Each method
 * is one DBHelper statement, and each write returns the affected row count, which is 0 when
 * nothing matches.
 */
using System;
using System.Data;

namespace DataAccess.DetailFill
{
    /// <summary>
    /// Line stops with their details, stop reasons, suppliers and tasks.
    /// </summary>
    public partial class DetailFillDAL : DataSet
    {
        public class StopInfoDetailReportDataTable : TypedTable<StopInfoDetailReportRow>
        {
            /// <summary>
            /// Names and order follow the shared Select; the number, date and flag columns are
            /// typed so the typed rows can cast them.
            /// </summary>
            public StopInfoDetailReportDataTable()
                : base("StopInfoDetailReport", "LineStopID", "LineName", "ProductName", "LineStopTime:System.DateTime", "LineStartTime:System.DateTime",
                    "RoundTime:System.Int32", "StopTime:System.Int32", "DeptID:System.Int32", "DeptName", "Updater", "TeamLeader", "CurrState:System.Int32", "IsClosed:System.Boolean")
            {
            }
        }

        public class StopInfoDetailReportRow : TypedRow
        {
            internal StopInfoDetailReportRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string LineStopID
            {
                get { return Get<string>("LineStopID"); }
            }

            public int StopTime
            {
                get { return Get<int>("StopTime"); }
            }

            /// <summary>
            /// Get&lt;int&gt; reads a null StopTime as 0, so this check tells an unset time from
            /// zero.
            /// </summary>
            public bool IsStopTimeNull()
            {
                return IsNull("StopTime");
            }
        }
    }
}

namespace DataAccess.DetailFill.DetailFillDALTableAdapters
{
    public class StopInfoDetailTableAdapter
    {
        /// <summary>
        /// The LEFT JOINs keep a stop whose line, product or department row is missing, with that
        /// name null. The trailing space lets callers append WHERE directly.
        /// </summary>
        private const string Select = "SELECT s.LineStopID, l.LineName, p.ProductName, s.LineStopTime, s.LineStartTime, s.RoundTime, s.StopTime, s.DeptID, d.DeptName,"
            + " s.Updater, s.TeamLeader, s.CurrState, s.IsClosed FROM L_StopInfoDetail s LEFT JOIN L_LineInfo l ON l.LineID = s.LineID"
            + " LEFT JOIN L_ProductInfo p ON p.ProductID = s.ProductID LEFT JOIN L_Dept d ON d.DeptID = s.DeptID ";

        public DetailFillDAL.StopInfoDetailReportDataTable GetReportByLineStopID(string lineStopID)
        {
            return DBHelper.Fill(new DetailFillDAL.StopInfoDetailReportDataTable(), Select + "WHERE s.LineStopID = @p0", lineStopID);
        }

        /// <summary>
        /// Stops whose ID contains lineStopID (null: any), closed or open, with CurrState from minState to maxState.
        /// </summary>
        public DetailFillDAL.StopInfoDetailReportDataTable GetReportList(bool isClosed, int minState, int maxState, string lineStopID)
        {
            // lineStopID is wrapped in % for a case-insensitive contains match; null concatenates
            // to "%%", which matches any ID. Example: minState 1 and maxState 3 keep states 1, 2
            // and 3, because both ends are included.
            return DBHelper.Fill(new DetailFillDAL.StopInfoDetailReportDataTable(), Select
                + "WHERE s.IsClosed = @p0 AND s.CurrState BETWEEN @p1 AND @p2 AND s.LineStopID ILIKE @p3 ORDER BY s.LineStopID",
                isClosed, minState, maxState, "%" + lineStopID + "%");
        }

        /// <summary>
        /// Stops that stopped in the last recentlyDay days (null: all), newest or oldest first.
        /// </summary>
        public DetailFillDAL.StopInfoDetailReportDataTable GetRecentReports(int? recentlyDay, bool newestFirst)
        {
            // @p0 is cast to int so that the NULL test has a type, and null selects all stops.
            // Example: 7 keeps stops from the last 7 × 24 hours counted back from now(), not from
            // midnight. Stops without a stop time sort last in both directions.
            return DBHelper.Fill(new DetailFillDAL.StopInfoDetailReportDataTable(), Select
                + "WHERE @p0::int IS NULL OR s.LineStopTime >= now() - make_interval(days => @p0::int) ORDER BY s.LineStopTime " + (newestFirst ? "DESC" : "ASC") + " NULLS LAST, s.LineStopID",
                recentlyDay);
        }

        public DataTable GetIsClosedOrCurrStateList(string lineStopID)
        {
            return DBHelper.Fill("SELECT IsClosed, CurrState FROM L_StopInfoDetail WHERE LineStopID = @p0", lineStopID);
        }

        public int UpdateIsClosed(bool isClosed, string lineStopID)
        {
            return DBHelper.Execute("UPDATE L_StopInfoDetail SET IsClosed = @p0 WHERE LineStopID = @p1", isClosed, lineStopID);
        }

        public int UpdateUpdater(string lineStopID, string userID)
        {
            return DBHelper.Execute("UPDATE L_StopInfoDetail SET Updater = @p1 WHERE LineStopID = @p0", lineStopID, userID);
        }

        public int UpdateStopTimeDeptIDUpdater(int stopTime, int deptID, string updater, string lineStopID)
        {
            // Also stamps FillLineStopDetailsInfoTime with the server's now().
            return DBHelper.Execute("UPDATE L_StopInfoDetail SET StopTime = @p0, DeptID = @p1, Updater = @p2, FillLineStopDetailsInfoTime = now() WHERE LineStopID = @p3",
                stopTime, deptID, updater, lineStopID);
        }

        public int UpdateBreakDownTime(int? stopTime, string lineStopID)
        {
            // A null stopTime is bound as DBNull and clears the stored time.
            return DBHelper.Execute("UPDATE L_StopInfoDetail SET StopTime = @p0 WHERE LineStopID = @p1", stopTime, lineStopID);
        }

        public int UpdateCurrState(int currState, string lineStopID)
        {
            return DBHelper.Execute("UPDATE L_StopInfoDetail SET CurrState = @p0 WHERE LineStopID = @p1", currState, lineStopID);
        }

        public int IncreaseCurrState(string lineStopID)
        {
            // The increment happens in SQL, so unlike UpdateCurrState no current value is needed;
            // it returns 0 for an unknown stop.
            return DBHelper.Execute("UPDATE L_StopInfoDetail SET CurrState = CurrState + 1 WHERE LineStopID = @p0", lineStopID);
        }

        public int UpdateTeamLeader(string userID, string lineStopID)
        {
            return DBHelper.Execute("UPDATE L_StopInfoDetail SET TeamLeader = @p0 WHERE LineStopID = @p1", userID, lineStopID);
        }
    }

    public class StopReasonTableAdapter
    {
        public DataTable GetStopReasonList()
        {
            // Sorted by name here, while the Maintenance stop-reason list sorts by ID.
            return DBHelper.Fill("SELECT StopReasonID, StopReasonName, StopReasonTypeID FROM L_StopReason ORDER BY StopReasonName");
        }

        public DataTable GetStopReasonTypeByStopReasonID(int stopReasonID)
        {
            return DBHelper.Fill("SELECT StopReasonTypeID FROM L_StopReason WHERE StopReasonID = @p0", stopReasonID);
        }

        public DataTable GetStopReasonMemoByLineStopID(string lineStopID)
        {
            // The inner join drops a memo whose reason has no L_StopReason row; rows come in
            // reason ID order.
            return DBHelper.Fill("SELECT m.StopReasonID, r.StopReasonName, r.StopReasonTypeID, m.StopReasonMemo, m.ReasonDo FROM L_StopReasonMemo m"
                + " JOIN L_StopReason r ON r.StopReasonID = m.StopReasonID WHERE m.LineStopID = @p0 ORDER BY m.StopReasonID", lineStopID);
        }

        public int InsertMemoStopReason(string lineStopID, int stopReasonID, string memo)
        {
            return DBHelper.Execute("INSERT INTO L_StopReasonMemo (LineStopID, StopReasonID, StopReasonMemo) VALUES (@p0, @p1, @p2)", lineStopID, stopReasonID, memo);
        }

        public int UpdateStopReasonMemo(string memo, int stopReasonID, string lineStopID)
        {
            return DBHelper.Execute("UPDATE L_StopReasonMemo SET StopReasonMemo = @p0 WHERE StopReasonID = @p1 AND LineStopID = @p2", memo, stopReasonID, lineStopID);
        }

        public int DeleteMemoStopReason(string lineStopID)
        {
            // Removes every memo of the stop, whatever its reason.
            return DBHelper.Execute("DELETE FROM L_StopReasonMemo WHERE LineStopID = @p0", lineStopID);
        }

        public int UpdateReasonDo(string lineStopID, int reasonDo, int stopReasonID)
        {
            // Placeholders bind by position, not by the order of the method's parameters: @p1 is
            // reasonDo and @p2 is stopReasonID.
            return DBHelper.Execute("UPDATE L_StopReasonMemo SET ReasonDo = @p1 WHERE LineStopID = @p0 AND StopReasonID = @p2", lineStopID, reasonDo, stopReasonID);
        }

        public DataTable GetStopReasonSupplierByLineStopID(string lineStopID)
        {
            return DBHelper.Fill("SELECT SupplierID, StopReasonID FROM L_SupplierStopReason WHERE LineStopID = @p0 ORDER BY SupplierID", lineStopID);
        }

        public bool IsTheSupplierUsed(string supplierID)
        {
            // Scalar yields null when no row matches, so LIMIT 1 is enough to answer yes or no.
            return DBHelper.Scalar("SELECT 1 FROM L_SupplierStopReason WHERE SupplierID = @p0 LIMIT 1", supplierID) != null;
        }

        public int InsertSupplierStopReason(string lineStopID, int stopReasonID, string supplierID)
        {
            return DBHelper.Execute("INSERT INTO L_SupplierStopReason (LineStopID, StopReasonID, SupplierID) VALUES (@p0, @p1, @p2)", lineStopID, stopReasonID, supplierID);
        }

        public int DeleteSupplierStopReason(string lineStopID)
        {
            return DBHelper.Execute("DELETE FROM L_SupplierStopReason WHERE LineStopID = @p0", lineStopID);
        }
    }

    public class TaskListTableAdapter
    {
        public DataTable GetTaskListByLineStopID(string lineStopID)
        {
            return DBHelper.Fill("SELECT LineStopID, UserID, TaskType, TaskState FROM L_TaskList WHERE LineStopID = @p0 ORDER BY TaskType, UserID", lineStopID);
        }

        public DataTable GetTaskListByLIDTaskType(string lineStopID, int taskType)
        {
            return DBHelper.Fill("SELECT LineStopID, UserID, TaskType, TaskState FROM L_TaskList WHERE LineStopID = @p0 AND TaskType = @p1 ORDER BY UserID", lineStopID, taskType);
        }

        public int InsertTaskList(string lineStopID, string userID, int taskType)
        {
            return DBHelper.Execute("INSERT INTO L_TaskList (LineStopID, UserID, TaskType) VALUES (@p0, @p1, @p2)", lineStopID, userID, taskType);
        }

        public int DeleteTaskList(string lineStopID, int taskType)
        {
            // Removes the stop's tasks of one type only; tasks of other types stay.
            return DBHelper.Execute("DELETE FROM L_TaskList WHERE LineStopID = @p0 AND TaskType = @p1", lineStopID, taskType);
        }
    }

    public class DeptTableAdapter
    {
        public DataTable GetDeptList()
        {
            return DBHelper.Fill("SELECT DeptID, DeptName FROM L_Dept ORDER BY DeptName");
        }
    }

    public class UserTableAdapter
    {
        public DataTable GetUserListByDeptID(int deptID)
        {
            // Filters on LS = 1 as well as on the department.
            return DBHelper.Fill("SELECT UserID, UserName FROM L_UserInfo WHERE DeptID = @p0 AND LS = 1 ORDER BY UserName", deptID);
        }
    }
}

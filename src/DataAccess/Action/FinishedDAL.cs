using System;
using System.Data;

namespace DataAccess.Action
{
    /// <summary>
    /// The finish sign-offs (L_FinishedDate) of the prevention measures.
    /// </summary>
    public partial class FinishedDAL : DataSet
    {
        public class FinishedDateTaskDataTable : TypedTable<FinishedDateTaskRow>
        {
            public FinishedDateTaskDataTable()
                : base("FinishedDateTask", "FinishedID:System.Int32", "PreventID:System.Int32", "LineStopID", "UserID", "UserName", "PreventContent",
                    "PreFinishedDate:System.DateTime", "FinishedDate:System.DateTime", "Memo", "HistoryMemo", "State:System.Int32")
            {
            }
        }

        public class FinishedDateTaskRow : TypedRow
        {
            internal FinishedDateTaskRow(DataRowBuilder builder) : base(builder)
            {
            }

            public DateTime PreFinishedDate
            {
                get { return Get<DateTime>("PreFinishedDate"); }
            }
        }

        public class FinishedEmailDataTable : TypedTable<FinishedEmailRow>
        {
            public FinishedEmailDataTable()
                : base("FinishedEmail", "Email", "UserName")
            {
            }
        }

        public class FinishedEmailRow : TypedRow
        {
            internal FinishedEmailRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Email
            {
                get { return Get<string>("Email"); }
            }

            public string UserName
            {
                get { return Get<string>("UserName"); }
            }
        }
    }
}

namespace DataAccess.Action.FinishedDALTableAdapters
{
    public class FinishedDateTaskTableAdapter
    {
        /// <summary>
        /// The sign-offs of a measure, or of the stops whose ID is like lineStopID, optionally only a
        /// user's, and only unfinished (state 0) or finished (1) ones; null leaves a filter out.
        /// </summary>
        public FinishedDAL.FinishedDateTaskDataTable GetFinishedTask(int? preventID, string lineStopID, string userID, int? state)
        {
            return DBHelper.Fill(new FinishedDAL.FinishedDateTaskDataTable(),
                "SELECT f.FinishedID, f.PreventID, p.LineStopID, f.UserID, u.UserName, p.PreventContent, f.PreFinishedDate, f.FinishedDate, f.Memo, f.HistoryMemo,"
                + " CASE WHEN f.FinishedDate IS NULL THEN 0 ELSE 1 END AS State FROM L_FinishedDate f JOIN L_Prevent p ON p.PreventID = f.PreventID"
                + " LEFT JOIN L_UserInfo u ON u.UserID = f.UserID WHERE (f.PreventID = @p0 OR @p0 = -1) AND p.LineStopID LIKE @p1 AND (f.UserID = @p2 OR @p2 = '')"
                + " AND (@p3 = -1 OR (f.FinishedDate IS NULL) = (@p3 = 0)) ORDER BY p.LineStopID, f.PreFinishedDate",
                preventID ?? -1, lineStopID ?? "%", userID ?? "", state ?? -1);
        }

        /// <summary>Adds a sign-off of the measure for the user, or for the measure's updater when userID is null.</summary>
        public int Insert(int preventID, DateTime preFinishedDate, string userID)
        {
            return DBHelper.Execute("INSERT INTO L_FinishedDate (PreventID, UserID, PreFinishedDate) SELECT PreventID, COALESCE(@p2, UpdaterID), @p1 FROM L_Prevent"
                + " WHERE PreventID = @p0", preventID, preFinishedDate, userID);
        }

        /// <summary>Signs the measure's open sign-offs off as finished today, with the memo.</summary>
        public int SetFinished(int preventID, string memo)
        {
            return DBHelper.Execute("UPDATE L_FinishedDate SET FinishedDate = now(), Memo = @p1 WHERE PreventID = @p0 AND FinishedDate IS NULL", preventID, memo);
        }

        /// <summary>Sets the memos and, when given, a new expected date (reminders start over).</summary>
        public int Update(int finishedID, DateTime? preFinishedDate, string memo, string historyMemo)
        {
            return DBHelper.Execute("UPDATE L_FinishedDate SET PreFinishedDate = COALESCE(@p1, PreFinishedDate), Memo = @p2, HistoryMemo = @p3,"
                + " RemindCount = CASE WHEN @p1 IS NULL THEN RemindCount ELSE 0 END WHERE FinishedID = @p0",
                finishedID, (object)preFinishedDate ?? DBNull.Value, memo, historyMemo);
        }

        /// <summary>Row 0: the measure's updater; then the users of its sign-offs.</summary>
        public FinishedDAL.FinishedEmailDataTable GetEmail(int preventID)
        {
            return DBHelper.Fill(new FinishedDAL.FinishedEmailDataTable(), "SELECT Email, UserName FROM (SELECT 0 AS Ord, 0 AS FinishedID, u.Email, u.UserName FROM L_Prevent p"
                + " JOIN L_UserInfo u ON u.UserID = p.UpdaterID WHERE p.PreventID = @p0 UNION ALL SELECT 1, f.FinishedID, u.Email, u.UserName FROM L_FinishedDate f"
                + " JOIN L_UserInfo u ON u.UserID = f.UserID WHERE f.PreventID = @p0) x ORDER BY Ord, FinishedID", preventID);
        }
    }
}

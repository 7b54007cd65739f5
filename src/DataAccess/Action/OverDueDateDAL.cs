/*
 * Lists finish sign-offs (L_FinishedDate rows) with no finished date, an expected date before
 * today and a reminder count under a limit, and raises that count. GetDueDate fills an
 * OverDueDataTable whose column names match its SELECT list. Each row reads through TypedRow.Get,
 * so an e-mail that either LEFT JOIN does not find reads as null. Update is called on its own and
 * raises RemindCount only while the measure belongs to the given stop.
 */
using System;
using System.Data;

namespace DataAccess.Action
{
    /// <summary>
    /// Prevention measures past their expected finish date.
    /// </summary>
    public partial class OverDueDateDAL : DataSet
    {
        public class OverDueDataTable : TypedTable<OverDueRow>
        {
            /// <summary>
            /// Only PreventID and PreFinishedDate get a type; the other columns default to string.
            /// </summary>
            public OverDueDataTable()
                : base("OverDue", "PreventID:System.Int32", "LineStopID", "PreFinishedDate:System.DateTime", "PreventEmail", "Email")
            {
            }
        }

        public class OverDueRow : TypedRow
        {
            /// <summary>
            /// Internal, yet TypedTable.NewRowFromBuilder reaches it because its lookup includes
            /// non-public constructors.
            /// </summary>
            internal OverDueRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int PreventID
            {
                get { return Get<int>("PreventID"); }
            }

            public string LineStopID
            {
                get { return Get<string>("LineStopID"); }
            }

            public DateTime PreFinishedDate
            {
                get { return Get<DateTime>("PreFinishedDate"); }
            }

            public string PreventEmail
            {
                get { return Get<string>("PreventEmail"); }
            }

            public string Email
            {
                get { return Get<string>("Email"); }
            }
        }
    }
}

namespace DataAccess.Action.OverDueDateDALTableAdapters
{
    public class OverDueTableAdapter
    {
        /// <summary>
        /// Unfinished sign-offs whose expected date has passed and that were reminded fewer than
        /// remindTimes times, with the prevention owner's and the signer's e-mail.
        /// </summary>
        public OverDueDateDAL.OverDueDataTable GetDueDate(int remindTimes)
        {
            // Example: remindTimes 3 keeps sign-offs reminded 0, 1 or 2 times, and one due today
            // is not yet before CURRENT_DATE. The oldest expected date comes first.
            return DBHelper.Fill(new OverDueDateDAL.OverDueDataTable(),
                "SELECT f.PreventID, p.LineStopID, f.PreFinishedDate, o.Email AS PreventEmail, u.Email FROM L_FinishedDate f"
                + " JOIN L_Prevent p ON p.PreventID = f.PreventID LEFT JOIN L_UserInfo o ON o.UserID = p.UpdaterID LEFT JOIN L_UserInfo u ON u.UserID = f.UserID"
                + " WHERE f.FinishedDate IS NULL AND f.PreFinishedDate < CURRENT_DATE AND f.RemindCount < @p0 ORDER BY f.PreFinishedDate", remindTimes);
        }

        public int Update(int preventID, string lineStopID)
        {
            // Raises every unfinished sign-off row of the measure and returns how many. It returns
            // 0 when all are finished or when the preventID is not under lineStopID.
            return DBHelper.Execute("UPDATE L_FinishedDate SET RemindCount = RemindCount + 1 WHERE FinishedDate IS NULL AND PreventID = @p0"
                + " AND PreventID IN (SELECT PreventID FROM L_Prevent WHERE LineStopID = @p1)", preventID, lineStopID);
        }
    }
}

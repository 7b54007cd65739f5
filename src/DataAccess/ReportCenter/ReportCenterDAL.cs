/*
 * Builds the data tables the report pages bind to, and runs the SQL that fills them. Most queries
 * go through `DBHelper.Fill` with positional values named `@p0`, `@p1` and so on. Filtered
 * searches build their WHERE clause with `QueryFilter`, so only the filters the caller actually
 * set reach the SQL. The joins and aliases in `EveryStepTableAdapter.Stop` are shared with
 * `StopInfoDetailMainReportTableAdapter`. Some typed tables list their columns in the same order
 * as the select list that fills them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace DataAccess.ReportCenter
{
    /// <summary>
    /// The tables the reports read: a stop's finish dates, the line-stop query, and the two parts of
    /// the line-stop report (its header and its tracking).
    /// </summary>
    public partial class ReportCenterDAL : DataSet
    {
        /// <summary>A prevention measure's finish sign-off, read by position: expected, actual, memo, history memo, signer, fill time (when the measure and its expected date were filed).</summary>
        public class L_FinishedDateDataTable : TypedTable<L_FinishedDateRow>
        {
            /// <summary>
            /// The column list follows the select list of
            /// `L_FinishedDateTableAdapter.GetFinishedDateByPreventID`, with `FillTime` last.
            /// </summary>
            public L_FinishedDateDataTable()
                : base("L_FinishedDate", "PreFinishedDate:System.DateTime", "FinishedDate:System.DateTime", "Memo", "HistoryMemo", "UserID", "FillTime:System.DateTime")
            {
            }
        }

        public class L_FinishedDateRow : TypedRow
        {
            internal L_FinishedDateRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>One row per stop, stop reason and supplier; column 0 is the line-stop ID.</summary>
        public class LineStopEventDataTable : TypedTable<LineStopEventRow>
        {
            /// <summary>
            /// The columns are in the order of the select list in
            /// `LineStopEventTableAdapter.Select`, so the two must change together.
            /// </summary>
            public LineStopEventDataTable()
                : base("LineStopEvent", "LineStopID", "LineName", "ProductTypeName", "ProductName", "StopReasonName", "SupplierID",
                    "LineStopTime:System.DateTime", "LineStartTime:System.DateTime", "RoundTime:System.Int32", "StopTime:System.Int32")
            {
            }
        }

        public class LineStopEventRow : TypedRow
        {
            internal LineStopEventRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>The header of the line-stop report.</summary>
        public class StopInfoDetailMainReportDataTable : TypedTable<StopInfoDetailMainReportRow>
        {
            /// <summary>
            /// The columns follow the select list of
            /// `StopInfoDetailMainReportTableAdapter.GetByLineStopID`, ending with
            /// `FillLineStopDetailsInfoTime`.
            /// </summary>
            public StopInfoDetailMainReportDataTable()
                : base("StopInfoDetailMainReport", "LineStopID", "LineStopTime:System.DateTime", "LineName", "LineStartTime:System.DateTime",
                    "ProductTypeName", "StopTime:System.Int32", "DeptName", "RoundUser", "RoundContent", "Filler", "ProductName",
                    "RoundTime:System.Int32", "FillLineStopDetailsInfoTime:System.DateTime")
            {
            }
        }

        public class StopInfoDetailMainReportRow : TypedRow
        {
            internal StopInfoDetailMainReportRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>The tracking of a stop, newest first; TrackID links the report's sub-reports.</summary>
        public class TrackMainReportDataTable : TypedTable<TrackMainReportRow>
        {
            /// <summary>
            /// Filled by `TrackMainReportTableAdapter.GetByLineStopID`; `TrackUser` holds the
            /// user's name, not the ID.
            /// </summary>
            public TrackMainReportDataTable()
                : base("TrackMainReport", "TrackID:System.Int32", "LineStopID", "TrackContent", "IsAgree:System.Boolean", "TrackUser", "TrackTime:System.DateTime")
            {
            }
        }

        public class TrackMainReportRow : TypedRow
        {
            internal TrackMainReportRow(DataRowBuilder builder) : base(builder)
            {
            }
        }

        /// <summary>The line-stop IDs, for the AutoComplete service (other columns a query returns are added to the table by Fill).</summary>
        public partial class L_StopInfoDetailDataTable : TypedTable<L_StopInfoDetailRow>
        {
            /// <summary>
            /// Only `LineStopID` is declared here, which is the one column `GetAllLineStopID`
            /// selects.
            /// </summary>
            public L_StopInfoDetailDataTable()
                : base("L_StopInfoDetail", "LineStopID")
            {
            }
        }

        public partial class L_StopInfoDetailRow : TypedRow
        {
            internal L_StopInfoDetailRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string LineStopID
            {
                get { return Get<string>("LineStopID"); }
            }
        }
    }
}

namespace DataAccess.ReportCenter.ReportCenterDALTableAdapters
{
    /// <summary>
    /// A WHERE clause built from the filters that are set: each condition names its value as {0}.
    /// </summary>
    internal class QueryFilter
    {
        /// <summary>
        /// Starts as the select text plus `WHERE 1 = 1`, so every condition added later can begin
        /// with AND, whether or not it is the first.
        /// </summary>
        private readonly StringBuilder sql;
        public readonly List<object> Values = new List<object>();

        public QueryFilter(string select)
        {
            sql = new StringBuilder(select).Append(" WHERE 1 = 1");
        }

        public QueryFilter Add(string condition, object value)
        {
            // A null value leaves the filter out entirely. A non-null value, even a boxed zero or
            // false, always adds a condition.
            if (value != null)
            {
                // The placeholder number is the count of values before this one. For example, the
                // third value that is set becomes `@p2`. Skipped filters take no number, so
                // numbering stays dense.
                sql.Append(" AND ").Append(string.Format(condition, "@p" + Values.Count));
                Values.Add(value);
            }
            return this;
        }

        /// <summary>mark: 1 ">", 2 ">=", 3 "=", 4 "&lt;", 5 "&lt;="; 0 is no filter.</summary>
        public QueryFilter Compare(string column, int mark, int value)
        {
            // Any mark outside 1..5, including 0 or negatives, adds nothing. For example, mark 2
            // with value 30 gives `s.RoundTime >= @pn` bound to 30. Index 0 of the operator array
            // is never reached.
            return mark < 1 || mark > 5 ? this : Add(column + new[] { "", " > ", " >= ", " = ", " < ", " <= " }[mark] + "{0}", value);
        }

        /// <summary>A date range of whole days: to is inclusive.</summary>
        public QueryFilter Between(string column, DateTime? from, DateTime? to)
        {
            // `from` keeps its time of day, but `to` is cut to midnight and moved one day on. So a
            // `to` of the 5th at 14:00 becomes `< midnight of the 6th`, and all of the 5th is
            // included. Either end can be null on its own.
            return Add(column + " >= {0}", from).Add(column + " < {0}", to.HasValue ? to.Value.Date.AddDays(1) : (DateTime?)null);
        }

        public string Sql(string orderBy)
        {
            // The ORDER BY text is appended verbatim after the conditions; it is not
            // parameterised.
            return sql + " " + orderBy;
        }
    }

    /// <summary>The master-data lists the report filters offer.</summary>
    public class ReportListTableAdapter
    {
        public DataTable GetAllLineName()
        {
            return DBHelper.Fill("SELECT LineID, LineName FROM L_LineInfo ORDER BY LineName");
        }

        public DataTable GetAllProductCategory()
        {
            return DBHelper.Fill("SELECT ProductTypeID, ProductTypeName FROM L_ProductType ORDER BY ProductTypeName");
        }

        public DataTable GetAllProductNameBy(string productTypeName)
        {
            // Products are matched through their type's name rather than its ID, so the caller
            // passes the name shown in the category list.
            return DBHelper.Fill("SELECT p.ProductID, p.ProductName FROM L_ProductInfo p JOIN L_ProductType t ON t.ProductTypeID = p.ProductTypeID WHERE t.ProductTypeName = @p0 ORDER BY p.ProductName", productTypeName);
        }

        public DataTable GetAllStopReason()
        {
            return DBHelper.Fill("SELECT StopReasonID, StopReasonName FROM L_StopReason ORDER BY StopReasonID");
        }

        public DataTable GetAllAnalysisTypeName()
        {
            return DBHelper.Fill("SELECT DISTINCT AnalysisTypeName FROM L_AnalysisType ORDER BY AnalysisTypeName");
        }

        public DataTable GetAllPreventTypeName()
        {
            return DBHelper.Fill("SELECT DISTINCT PreventTypeName FROM L_PreventType ORDER BY PreventTypeName");
        }
    }

    public class LineStopEventTableAdapter
    {
        /// <summary>
        /// The left joins give one row per stop, stop reason and supplier of that reason. A stop
        /// with no reason still yields one row, with `StopReasonName` and `SupplierID` null.
        /// </summary>
        private const string Select = "SELECT s.LineStopID, l.LineName, t.ProductTypeName, p.ProductName, r.StopReasonName, ss.SupplierID, "
            + "s.LineStopTime, s.LineStartTime, s.RoundTime, s.StopTime FROM L_StopInfoDetail s "
            + "LEFT JOIN L_LineInfo l ON l.LineID = s.LineID LEFT JOIN L_ProductInfo p ON p.ProductID = s.ProductID "
            + "LEFT JOIN L_ProductType t ON t.ProductTypeID = p.ProductTypeID LEFT JOIN L_StopReasonMemo m ON m.LineStopID = s.LineStopID "
            + "LEFT JOIN L_StopReason r ON r.StopReasonID = m.StopReasonID "
            + "LEFT JOIN L_SupplierStopReason ss ON ss.LineStopID = m.LineStopID AND ss.StopReasonID = m.StopReasonID";

        public ReportCenterDAL.LineStopEventDataTable GetLineStopEvent(string supplierID, DateTime? lineStopTimeFrom, DateTime? lineStopTimeTo,
            string lineName, string productCategory, string productName, string stopReasonName, int mark1, int roundTime, int mark2, int stopTime)
        {
            // Filters on `ss.SupplierID` or `r.StopReasonName` drop the rows where the left join
            // found nothing. A search by supplier or reason therefore only returns stops that have
            // one. The round-time and stop-time comparisons apply only when their mark is 1..5.
            QueryFilter filter = new QueryFilter(Select).Add("ss.SupplierID = {0}", supplierID).Between("s.LineStopTime", lineStopTimeFrom, lineStopTimeTo)
                .Add("l.LineName = {0}", lineName).Add("t.ProductTypeName = {0}", productCategory).Add("p.ProductName = {0}", productName)
                .Add("r.StopReasonName = {0}", stopReasonName).Compare("s.RoundTime", mark1, roundTime).Compare("s.StopTime", mark2, stopTime);
            // Newest stops come first. Within a stop, rows are sorted by reason name, then
            // supplier.
            return DBHelper.Fill(new ReportCenterDAL.LineStopEventDataTable(), filter.Sql("ORDER BY s.LineStopTime DESC, s.LineStopID, r.StopReasonName, ss.SupplierID"), filter.Values.ToArray());
        }
    }

    /// <summary>The stop time of each stop a supplier caused, for the supplier system.</summary>
    public class SupplierStatTableAdapter
    {
        /// <summary>
        /// The inner joins keep only stops with at least one supplier stop reason. A stop time that
        /// is null is reported as 0.
        /// </summary>
        private const string Select = "SELECT s.LineStopID, ss.SupplierID, COALESCE(s.StopTime, 0) AS StopTime, r.StopReasonName, s.LineStopTime "
            + "FROM L_SupplierStopReason ss JOIN L_StopInfoDetail s ON s.LineStopID = ss.LineStopID JOIN L_StopReason r ON r.StopReasonID = ss.StopReasonID "
            + "LEFT JOIN L_LineInfo l ON l.LineID = s.LineID LEFT JOIN L_ProductInfo p ON p.ProductID = s.ProductID "
            + "LEFT JOIN L_ProductType t ON t.ProductTypeID = p.ProductTypeID";

        /// <summary>Stops whose stop time falls in the months firstMonth..lastMonth of year.</summary>
        public DataTable GetSupplierStopTime(int year, int firstMonth, int lastMonth, string lineName, string productName, string supplierID, string stopReasonName, string productCategory)
        {
            // `year`, `firstMonth` and `lastMonth` are ints and never null, so all three always
            // filter. For example, 2 to 4 keeps February to April of that year. A `firstMonth`
            // above `lastMonth` matches nothing.
            QueryFilter filter = new QueryFilter(Select).Add("EXTRACT(YEAR FROM s.LineStopTime) = {0}", year)
                .Add("EXTRACT(MONTH FROM s.LineStopTime) >= {0}", firstMonth).Add("EXTRACT(MONTH FROM s.LineStopTime) <= {0}", lastMonth)
                .Add("l.LineName = {0}", lineName).Add("p.ProductName = {0}", productName).Add("ss.SupplierID = {0}", supplierID)
                .Add("r.StopReasonName = {0}", stopReasonName).Add("t.ProductTypeName = {0}", productCategory);
            return DBHelper.Fill(filter.Sql("ORDER BY s.LineStopTime, s.LineStopID"), filter.Values.ToArray());
        }
    }

    /// <summary>The tracked analysis and prevention pairs: one row per pair a tracking judged, with the tracking's verdict.</summary>
    public class AnalysisPreventTableAdapter
    {
        /// <summary>
        /// Each `L_TrackDetail` row pairs one analysis with one prevention under one tracking. The
        /// inner joins drop a pair if any side is missing. The category columns join all of an
        /// item's type names with ", ".
        /// </summary>
        private const string Select = "SELECT c.LineStopID, c.TrackID, c.TrackContent, a.AnalysisID, a.AnalysisContent, a.HistoryVersion AS AnalysisHistoryVersion, "
            + "r.StopReasonName, (SELECT string_agg(y.AnalysisTypeName, ', ' ORDER BY y.AnalysisTypeName) FROM L_AnalysisTypeLink k "
            + "JOIN L_AnalysisType y ON y.AnalysisTypeID = k.AnalysisTypeID WHERE k.AnalysisID = a.AnalysisID) AS AnalysisCategory, "
            + "p.PreventID, p.PreventContent, p.HistoryVersion AS PreventHistroyVersion, c.TrackTime, (SELECT string_agg(y.PreventTypeName, ', ' "
            + "ORDER BY y.PreventTypeName) FROM L_PreventTypeLink k JOIN L_PreventType y ON y.PreventTypeID = k.PreventTypeID WHERE k.PreventID = p.PreventID) AS PreventCategory, "
            + "tu.UserName AS TrackUser, pu.UserName AS PreventUser, au.UserName AS AnalysisUser, c.IsAgree "
            + "FROM L_TrackDetail d JOIN L_TrackContent c ON c.TrackID = d.TrackID JOIN L_Analysis a ON a.AnalysisID = d.AnalysisID "
            + "JOIN L_Prevent p ON p.PreventID = d.PreventID JOIN L_StopInfoDetail s ON s.LineStopID = c.LineStopID "
            + "LEFT JOIN L_StopReason r ON r.StopReasonID = a.StopReasonID LEFT JOIN L_UserInfo tu ON tu.UserID = c.UserID "
            + "LEFT JOIN L_UserInfo pu ON pu.UserID = p.UpdaterID LEFT JOIN L_UserInfo au ON au.UserID = a.UpdaterID";

        /// <summary>isAgree null: every verdict.</summary>
        public DataTable GetAnalysisPrevent(string stopReasonName, string analysisTypeName, string preventTypeName, DateTime? lineStopTimeFrom, DateTime? lineStopTimeTo, bool? isAgree)
        {
            // The analysis-type and prevention-type filters use EXISTS, so an item matches if any
            // one of its types has that name. The row still shows all of its types.
            QueryFilter filter = new QueryFilter(Select).Add("r.StopReasonName = {0}", stopReasonName)
                .Add("EXISTS (SELECT 1 FROM L_AnalysisTypeLink k JOIN L_AnalysisType y ON y.AnalysisTypeID = k.AnalysisTypeID WHERE k.AnalysisID = a.AnalysisID AND y.AnalysisTypeName = {0})", analysisTypeName)
                .Add("EXISTS (SELECT 1 FROM L_PreventTypeLink k JOIN L_PreventType y ON y.PreventTypeID = k.PreventTypeID WHERE k.PreventID = p.PreventID AND y.PreventTypeName = {0})", preventTypeName)
                .Between("s.LineStopTime", lineStopTimeFrom, lineStopTimeTo).Add("c.IsAgree = {0}", isAgree);
            // Latest trackings first (highest `TrackID`). Pairs within a tracking are ordered by
            // analysis, then prevention.
            return DBHelper.Fill(filter.Sql("ORDER BY c.TrackID DESC, a.AnalysisID, p.PreventID"), filter.Values.ToArray());
        }
    }

    public class L_FinishedDateTableAdapter
    {
        /// <summary>The measure's latest sign-off; a measure with none gives one empty row.</summary>
        public ReportCenterDAL.L_FinishedDateDataTable GetFinishedDateByPreventID(int preventID)
        {
            // The left join returns every sign-off of the measure, highest `FinishedID` first, so
            // row 0 is the newest. A measure with no sign-off still gives one row from
            // `L_Prevent`, with only `FillTime` set. An unknown `preventID` gives no rows.
            return DBHelper.Fill(new ReportCenterDAL.L_FinishedDateDataTable(), "SELECT f.PreFinishedDate, f.FinishedDate, f.Memo, f.HistoryMemo, f.UserID, p.UpdateTime AS FillTime "
                + "FROM L_Prevent p LEFT JOIN L_FinishedDate f ON f.PreventID = p.PreventID WHERE p.PreventID = @p0 ORDER BY f.FinishedID DESC", preventID);
        }
    }

    public class StopInfoDetailMainReportTableAdapter
    {
        public ReportCenterDAL.StopInfoDetailMainReportDataTable GetByLineStopID(string lineStopID)
        {
            // Reuses the aliases s, l, p and t from `EveryStepTableAdapter.Stop`. The left join to
            // `L_Round` gives one row per round record of the stop. If the stop has none, the
            // round columns are null.
            return DBHelper.Fill(new ReportCenterDAL.StopInfoDetailMainReportDataTable(), "SELECT s.LineStopID, s.LineStopTime, l.LineName, s.LineStartTime, "
                + "t.ProductTypeName, s.StopTime, d.DeptName, ru.UserName AS RoundUser, rd.RoundContent, u.UserName AS Filler, p.ProductName, s.RoundTime, "
                + "s.FillLineStopDetailsInfoTime FROM " + EveryStepTableAdapter.Stop + " LEFT JOIN L_Dept d ON d.DeptID = s.DeptID "
                + "LEFT JOIN L_UserInfo u ON u.UserID = s.Updater LEFT JOIN L_Round rd ON rd.LineStopID = s.LineStopID "
                + "LEFT JOIN L_UserInfo ru ON ru.UserID = rd.UpdaterID WHERE s.LineStopID = @p0", lineStopID);
        }
    }

    public class TrackMainReportTableAdapter
    {
        public ReportCenterDAL.TrackMainReportDataTable GetByLineStopID(string lineStopID)
        {
            // Newest tracking first, unlike `EveryStepTableAdapter.GetTracks`, which lists oldest
            // first.
            return DBHelper.Fill(new ReportCenterDAL.TrackMainReportDataTable(), "SELECT c.TrackID, c.LineStopID, c.TrackContent, c.IsAgree, u.UserName AS TrackUser, c.TrackTime "
                + "FROM L_TrackContent c LEFT JOIN L_UserInfo u ON u.UserID = c.UserID WHERE c.LineStopID = @p0 ORDER BY c.TrackID DESC", lineStopID);
        }
    }

    /// <summary>The stops by state, and what each step of one stop recorded.</summary>
    public class EveryStepTableAdapter
    {
        /// <summary>
        /// The stop joined to its line, product and product type under aliases s, l, p and t.
        /// `GetLineStops`, `GetDetail` and the main report query all refer to these aliases.
        /// </summary>
        internal const string Stop = "L_StopInfoDetail s LEFT JOIN L_LineInfo l ON l.LineID = s.LineID LEFT JOIN L_ProductInfo p ON p.ProductID = s.ProductID "
            + "LEFT JOIN L_ProductType t ON t.ProductTypeID = p.ProductTypeID";

        /// <summary>
        /// A correlated subquery on s that joins a stop's reason names in reason-ID order. It gives
        /// null when the stop has no reason.
        /// </summary>
        private const string Reasons = "(SELECT string_agg(r.StopReasonName, ', ' ORDER BY r.StopReasonID) FROM L_StopReasonMemo m "
            + "JOIN L_StopReason r ON r.StopReasonID = m.StopReasonID WHERE m.LineStopID = s.LineStopID)";

        /// <summary>
        /// `{0}` is filled with a table alias by `string.Format`. State 1 reads Passed and 2 reads
        /// Returned. Any other value, null included, reads Open.
        /// </summary>
        private const string StateName = "CASE {0}.State WHEN 1 THEN 'Passed' WHEN 2 THEN 'Returned' ELSE 'Open' END AS StateName";

        /// <summary>Cell 6 of a row is its CurrState. Finished: state 6; otherwise below 6, or exactly currentState when it is set.</summary>
        public DataTable GetLineStops(int currentState, bool isFinished, DateTime? lineStopTimeFrom, DateTime? lineStopTimeTo, string lineName,
            string productCategory, string productName, string stopReasonName, string lineStopID)
        {
            // The first condition always applies, with 6 as `@p0`. When `currentState` is above 0,
            // it also requires that exact state. Combined with `isFinished`, any `currentState`
            // other than 6 therefore matches nothing. The reason filter matches a stop if any of
            // its reasons has the name.
            QueryFilter filter = new QueryFilter("SELECT s.LineStopID, l.LineName, t.ProductTypeName, p.ProductName, " + Reasons + " AS StopReasonName, "
                + "s.LineStopTime, s.CurrState FROM " + Stop).Add(isFinished ? "s.CurrState = {0}" : "s.CurrState < {0}", 6)
                .Add("s.CurrState = {0}", currentState > 0 ? (object)currentState : null).Between("s.LineStopTime", lineStopTimeFrom, lineStopTimeTo)
                .Add("l.LineName = {0}", lineName).Add("t.ProductTypeName = {0}", productCategory).Add("p.ProductName = {0}", productName)
                .Add("EXISTS (SELECT 1 FROM L_StopReasonMemo m JOIN L_StopReason r ON r.StopReasonID = m.StopReasonID WHERE m.LineStopID = s.LineStopID AND r.StopReasonName = {0})", stopReasonName)
                .Add("s.LineStopID = {0}", lineStopID);
            return DBHelper.Fill(filter.Sql("ORDER BY s.LineStopTime DESC, s.LineStopID"), filter.Values.ToArray());
        }

        public DataTable GetDetail(string lineStopID)
        {
            // The `StopReason` column lists "name: memo" entries separated by "; ". For a reason
            // without a memo, `': ' || null` is null, so COALESCE leaves just the name.
            // `Suppliers` lists every supplier ID of the stop.
            return DBHelper.Fill("SELECT s.LineStopID, l.LineName, t.ProductTypeName, p.ProductName, s.LineStopTime, s.LineStartTime, s.RoundTime, s.StopTime, "
                + "d.DeptName, u.UserName AS Filler, s.FillLineStopDetailsInfoTime, s.CurrState, s.IsClosed, "
                + "(SELECT string_agg(r.StopReasonName || COALESCE(': ' || m.StopReasonMemo, ''), '; ' ORDER BY r.StopReasonID) FROM L_StopReasonMemo m "
                + "JOIN L_StopReason r ON r.StopReasonID = m.StopReasonID WHERE m.LineStopID = s.LineStopID) AS StopReason, "
                + "(SELECT string_agg(ss.SupplierID, ', ' ORDER BY ss.SupplierID) FROM L_SupplierStopReason ss WHERE ss.LineStopID = s.LineStopID) AS Suppliers "
                + "FROM " + Stop + " LEFT JOIN L_Dept d ON d.DeptID = s.DeptID LEFT JOIN L_UserInfo u ON u.UserID = s.Updater WHERE s.LineStopID = @p0", lineStopID);
        }

        public DataTable GetTeam(string lineStopID)
        {
            // Only task types above 2 join, so a stop with no such member returns no row at all,
            // not even its leader. The GROUP BY folds the rest into one row. Task types other than
            // 3, 4 and 5 are labelled Effect Track.
            return DBHelper.Fill("SELECT lu.UserName AS TeamLeader, string_agg(u.UserName || ' (' || CASE k.TaskType WHEN 3 THEN 'Work Around' "
                + "WHEN 4 THEN 'Reason Analysis' WHEN 5 THEN 'Prevent Measure' ELSE 'Effect Track' END || ')', ', ' ORDER BY k.TaskType, u.UserName) AS Members "
                + "FROM L_StopInfoDetail s LEFT JOIN L_UserInfo lu ON lu.UserID = s.TeamLeader JOIN L_TaskList k ON k.LineStopID = s.LineStopID AND k.TaskType > 2 "
                + "JOIN L_UserInfo u ON u.UserID = k.UserID WHERE s.LineStopID = @p0 GROUP BY lu.UserName", lineStopID);
        }

        public DataTable GetRound(string lineStopID)
        {
            // No ORDER BY, so the order of several round records is left to the database.
            return DBHelper.Fill("SELECT r.RoundContent, u.UserName AS RoundUser, r.UpdateTime FROM L_Round r LEFT JOIN L_UserInfo u ON u.UserID = r.UpdaterID "
                + "WHERE r.LineStopID = @p0", lineStopID);
        }

        public DataTable GetAnalyses(string lineStopID)
        {
            // One row per analysis of the stop, in ID order. The state is spelled out through
            // `StateName` with alias a.
            return DBHelper.Fill("SELECT a.AnalysisID, r.StopReasonName, a.AnalysisContent, (SELECT string_agg(y.AnalysisTypeName, ', ' ORDER BY y.AnalysisTypeName) "
                + "FROM L_AnalysisTypeLink k JOIN L_AnalysisType y ON y.AnalysisTypeID = k.AnalysisTypeID WHERE k.AnalysisID = a.AnalysisID) AS AnalysisCategory, "
                + "a.HistoryVersion, " + string.Format(StateName, "a") + ", u.UserName AS AnalysisUser, a.UpdateTime FROM L_Analysis a "
                + "LEFT JOIN L_StopReason r ON r.StopReasonID = a.StopReasonID LEFT JOIN L_UserInfo u ON u.UserID = a.UpdaterID "
                + "WHERE a.LineStopID = @p0 ORDER BY a.AnalysisID", lineStopID);
        }

        public DataTable GetPreventions(string lineStopID)
        {
            // The lateral subquery picks each measure's sign-off with the highest `FinishedID`. ON
            // TRUE keeps measures with no sign-off, with their dates null.
            return DBHelper.Fill("SELECT p.PreventID, p.AnalysisID, r.StopReasonName, p.PreventContent, (SELECT string_agg(y.PreventTypeName, ', ' ORDER BY y.PreventTypeName) "
                + "FROM L_PreventTypeLink k JOIN L_PreventType y ON y.PreventTypeID = k.PreventTypeID WHERE k.PreventID = p.PreventID) AS PreventCategory, "
                + "p.HistoryVersion, " + string.Format(StateName, "p") + ", u.UserName AS PreventUser, p.UpdateTime, f.PreFinishedDate, f.FinishedDate "
                + "FROM L_Prevent p LEFT JOIN L_StopReason r ON r.StopReasonID = p.StopReasonID LEFT JOIN L_UserInfo u ON u.UserID = p.UpdaterID "
                + "LEFT JOIN LATERAL (SELECT * FROM L_FinishedDate x WHERE x.PreventID = p.PreventID ORDER BY x.FinishedID DESC LIMIT 1) f ON TRUE "
                + "WHERE p.LineStopID = @p0 ORDER BY p.PreventID", lineStopID);
        }

        public DataTable GetTracks(string lineStopID, bool passedOnly)
        {
            // A null `IsAgree` falls into the ELSE branch and reads Not passed. With `passedOnly`,
            // a tracking whose `IsAgree` is null or false is left out.
            return DBHelper.Fill("SELECT c.TrackID, c.TrackContent, CASE WHEN c.IsAgree THEN 'Passed' ELSE 'Not passed' END AS Verdict, u.UserName AS TrackUser, c.TrackTime "
                + "FROM L_TrackContent c LEFT JOIN L_UserInfo u ON u.UserID = c.UserID WHERE c.LineStopID = @p0" + (passedOnly ? " AND c.IsAgree" : "")
                + " ORDER BY c.TrackID", lineStopID);
        }
    }

    public partial class L_StopInfoDetailTableAdapter
    {
        public ReportCenterDAL.L_StopInfoDetailDataTable GetAllLineStopID()
        {
            // Every stop's ID in sorting order, with no filter.
            return DBHelper.Fill(new ReportCenterDAL.L_StopInfoDetailDataTable(), "SELECT LineStopID FROM L_StopInfoDetail ORDER BY LineStopID");
        }
    }
}

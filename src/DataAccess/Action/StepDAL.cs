using System;
using System.Collections.Generic;
using System.Data;

namespace DataAccess.Action.CommonInActDALTableAdapters
{
    public class RoundTableAdapter
    {
        public DataTable GetRoundByLineStopID(string lineStopID)
        {
            return DBHelper.Fill("SELECT RoundID, LineStopID, RoundContent, UpdaterID, UpdateTime FROM L_Round WHERE LineStopID = @p0", lineStopID ?? "");
        }

        public int Insert(string lineStopID, string roundContent, string updaterID)
        {
            return DBHelper.Execute("INSERT INTO L_Round (LineStopID, RoundContent, UpdaterID) VALUES (@p0, @p1, @p2)", lineStopID, roundContent, updaterID);
        }

        /// <summary>Updates the text and updater; 0 when the text is the stored one.</summary>
        public int Update(int roundID, string roundContent, string updaterID)
        {
            return DBHelper.Execute("UPDATE L_Round SET RoundContent = @p1, UpdaterID = @p2, UpdateTime = now() WHERE RoundID = @p0 AND RoundContent IS DISTINCT FROM @p1",
                roundID, roundContent ?? "", updaterID);
        }
    }

    /// <summary>
    /// The analyses (L_Analysis) or the prevention measures (L_Prevent) of the stops' reasons: one adapter
    /// over either table, since both keep versions per stop reason and a tracking state. A record counts
    /// as recorded once it is filed under its categories: the page saves the record first and refuses a
    /// wrong choice of categories afterwards, which leaves a record without them until the next save.
    /// </summary>
    public class StepRecordTableAdapter
    {
        protected readonly string table, key, content, link;

        public StepRecordTableAdapter(bool prevent)
        {
            table = prevent ? "L_Prevent" : "L_Analysis";
            key = prevent ? "PreventID" : "AnalysisID";
            content = prevent ? "PreventContent" : "AnalysisContent";
            link = prevent ? "L_PreventTypeLink" : "L_AnalysisTypeLink";
        }

        /// <summary>SQL: the record of the alias is filed under its categories.</summary>
        public static string Recorded(string alias, bool prevent)
        {
            return prevent ? "EXISTS (SELECT 1 FROM L_PreventTypeLink k WHERE k.PreventID = " + alias + ".PreventID)"
                : "EXISTS (SELECT 1 FROM L_AnalysisTypeLink k WHERE k.AnalysisID = " + alias + ".AnalysisID)";
        }

        private string Select
        {
            get { return "SELECT r.*, u.UserName FROM " + table + " r LEFT JOIN L_UserInfo u ON u.UserID = r.UpdaterID"; }
        }

        /// <summary>The open (State 0) recorded records of a stop reason, or of every reason when stopReasonID is null.</summary>
        public DataTable GetOpen(string lineStopID, int? stopReasonID)
        {
            return DBHelper.Fill(Select + " WHERE r.LineStopID = @p0 AND r.State = 0 AND (r.StopReasonID = @p1 OR @p1 = -1) AND " + Recorded("r", key == "PreventID")
                + " ORDER BY r.StopReasonID", lineStopID ?? "", stopReasonID ?? -1);
        }

        /// <summary>The ID of the newest open record of a stop reason, recorded or not (0: none).</summary>
        public int GetNewestOpenID(string lineStopID, int stopReasonID)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COALESCE(MAX(" + key + "), 0) FROM " + table + " WHERE LineStopID = @p0 AND StopReasonID = @p1 AND State = 0",
                lineStopID ?? "", stopReasonID));
        }

        public DataTable GetByID(int id)
        {
            return DBHelper.Fill(Select + " WHERE r." + key + " = @p0", id);
        }

        /// <summary>The latest tracked (not open) record of a stop reason: the one a redo starts from.</summary>
        public DataTable GetLastTracked(string lineStopID, int stopReasonID)
        {
            return DBHelper.Fill(Select + " WHERE r.LineStopID = @p0 AND r.StopReasonID = @p1 AND r.State <> 0 ORDER BY r.HistoryVersion DESC LIMIT 1",
                lineStopID ?? "", stopReasonID);
        }

        public int GetMaxVersion(string lineStopID, int stopReasonID)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COALESCE(MAX(HistoryVersion), 0) FROM " + table + " WHERE LineStopID = @p0 AND StopReasonID = @p1",
                lineStopID ?? "", stopReasonID));
        }

        public int CountByState(string lineStopID, int state)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM " + table + " WHERE LineStopID = @p0 AND State = @p1", lineStopID ?? "", state));
        }

        /// <summary>Sets the state of the latest version of each of the stop's records.</summary>
        public int SetState(string lineStopID, int state)
        {
            return DBHelper.Execute("UPDATE " + table + " r SET State = @p1 WHERE r.LineStopID = @p0 AND r.HistoryVersion = (SELECT MAX(HistoryVersion) FROM " + table
                + " x WHERE x.LineStopID = r.LineStopID AND x.StopReasonID = r.StopReasonID)", lineStopID ?? "", state);
        }

        /// <summary>Updates the text and updater; 0 when the text is the stored one.</summary>
        public int Update(int id, string text, string updaterID)
        {
            return DBHelper.Execute("UPDATE " + table + " SET " + content + " = @p1, UpdaterID = @p2, UpdateTime = now() WHERE " + key + " = @p0 AND "
                + content + " IS DISTINCT FROM @p1", id, text ?? "", updaterID);
        }
    }

    public class AnalysisTableAdapter : StepRecordTableAdapter
    {
        public AnalysisTableAdapter() : base(false)
        {
        }

        /// <summary>Adds the next version of the reason's analysis, in place of an open one the page refused to file.</summary>
        public int Insert(string lineStopID, int stopReasonID, string analysisContent, string updaterID)
        {
            return DBHelper.Execute("DELETE FROM L_Analysis a WHERE a.LineStopID = @p0 AND a.StopReasonID = @p1 AND a.State = 0 AND NOT " + Recorded("a", false) + ";"
                + " INSERT INTO L_Analysis (LineStopID, StopReasonID, AnalysisContent, UpdaterID, HistoryVersion) SELECT @p0, @p1, @p2, @p3,"
                + " COALESCE(MAX(HistoryVersion), 0) + 1 FROM L_Analysis WHERE LineStopID = @p0 AND StopReasonID = @p1", lineStopID, stopReasonID, analysisContent, updaterID);
        }

        /// <summary>How many of the stop's reasons have no open recorded analysis.</summary>
        public int CountReasonsWithoutOpen(string lineStopID)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM L_StopReasonMemo m WHERE m.LineStopID = @p0 AND NOT EXISTS (SELECT 1 FROM L_Analysis a"
                + " WHERE a.LineStopID = m.LineStopID AND a.StopReasonID = m.StopReasonID AND a.State = 0 AND " + Recorded("a", false) + ")", lineStopID ?? ""));
        }
    }

    public class PreventTableAdapter : StepRecordTableAdapter
    {
        public PreventTableAdapter() : base(true)
        {
        }

        /// <summary>Adds the measure of an analysis, for the analysis's stop and reason, in place of one the page refused to file.</summary>
        public int Insert(int analysisID, int historyVersion, string preventContent, string updaterID)
        {
            return DBHelper.Execute("DELETE FROM L_Prevent p WHERE p.AnalysisID = @p0 AND NOT " + Recorded("p", true) + ";"
                + " INSERT INTO L_Prevent (LineStopID, StopReasonID, AnalysisID, PreventContent, UpdaterID, HistoryVersion)"
                + " SELECT LineStopID, StopReasonID, AnalysisID, @p2, @p3, @p1 FROM L_Analysis WHERE AnalysisID = @p0", analysisID, historyVersion, preventContent, updaterID);
        }

        /// <summary>The ID of the analysis's measure (recordedOnly: filed under its categories), 0 when none.</summary>
        public int GetPreventIDByAnalysisID(int analysisID, bool recordedOnly)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COALESCE(MAX(PreventID), 0) FROM L_Prevent p WHERE p.AnalysisID = @p0"
                + (recordedOnly ? " AND " + Recorded("p", true) : ""), analysisID));
        }

        /// <summary>How many of the stop's reasons lack an open analysis with a recorded measure.</summary>
        public int CountReasonsWithoutPrevent(string lineStopID)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM L_StopReasonMemo m WHERE m.LineStopID = @p0 AND NOT EXISTS (SELECT 1 FROM L_Analysis a"
                + " JOIN L_Prevent p ON p.AnalysisID = a.AnalysisID WHERE a.LineStopID = m.LineStopID AND a.StopReasonID = m.StopReasonID AND a.State = 0 AND "
                + Recorded("p", true) + ")", lineStopID ?? ""));
        }

        /// <summary>How many open measures of the stop have a finish sign-off still to do.</summary>
        public int CountUnfinished(string lineStopID)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM L_Prevent p JOIN L_FinishedDate f ON f.PreventID = p.PreventID"
                + " WHERE p.LineStopID = @p0 AND p.State = 0 AND f.FinishedDate IS NULL", lineStopID ?? ""));
        }
    }

    /// <summary>
    /// The analysis categories (L_AnalysisType) or the prevention categories (L_PreventType) and their
    /// links to the analyses or measures.
    /// </summary>
    public class StepTypeTableAdapter
    {
        private readonly string table, key, name, link, record;

        public StepTypeTableAdapter(bool prevent)
        {
            table = prevent ? "L_PreventType" : "L_AnalysisType";
            key = prevent ? "PreventTypeID" : "AnalysisTypeID";
            name = prevent ? "PreventTypeName" : "AnalysisTypeName";
            link = prevent ? "L_PreventTypeLink" : "L_AnalysisTypeLink";
            record = prevent ? "PreventID" : "AnalysisID";
        }

        /// <summary>The categories of a stop reason (-1: the general ones) that the record does not use, most used first.</summary>
        public DataTable GetNotUsed(int stopReasonID, int recordID)
        {
            return DBHelper.Fill("SELECT " + key + " AS TypeID, " + name + " AS TypeName FROM " + table + " WHERE StopReasonID = @p0 AND " + key
                + " NOT IN (SELECT " + key + " FROM " + link + " WHERE " + record + " = @p1) ORDER BY Hit DESC, " + name, stopReasonID, recordID);
        }

        public DataTable GetUsed(int recordID)
        {
            return DBHelper.Fill("SELECT t." + key + " AS TypeID, t." + name + " AS TypeName FROM " + table + " t JOIN " + link + " k ON k." + key + " = t." + key
                + " WHERE k." + record + " = @p0 ORDER BY t." + name, recordID);
        }

        public int AddHit(int typeID)
        {
            return DBHelper.Execute("UPDATE " + table + " SET Hit = Hit + 1 WHERE " + key + " = @p0", typeID);
        }

        /// <summary>How many of the categories belong to the stop reason or are general.</summary>
        public int CountOfReason(List<int> typeIDs, int stopReasonID)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM " + table + " WHERE " + key + " = ANY(@p0) AND StopReasonID IN (@p1, -1)",
                typeIDs.ToArray(), stopReasonID));
        }

        /// <summary>How many of the categories the record uses.</summary>
        public int CountLinked(List<int> typeIDs, int recordID)
        {
            return Convert.ToInt32(DBHelper.Scalar("SELECT COUNT(*) FROM " + link + " WHERE " + key + " = ANY(@p0) AND " + record + " = @p1", typeIDs.ToArray(), recordID));
        }

        public int Insert(int recordID, List<int> typeIDs)
        {
            return DBHelper.Execute("INSERT INTO " + link + " (" + record + ", " + key + ") SELECT @p0, UNNEST(@p1)", recordID, typeIDs.ToArray());
        }

        public int Delete(int recordID, List<int> typeIDs)
        {
            return DBHelper.Execute("DELETE FROM " + link + " WHERE " + record + " = @p0 AND " + key + " = ANY(@p1)", recordID, typeIDs.ToArray());
        }
    }
}

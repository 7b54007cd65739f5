/*
 * Keeps a stop's effect-tracking judgements (L_TrackContent) and their detail links to analyses
 * and measures, and lists the open analyses with their measures as the items to judge. Insert
 * returns the new TrackID, which InsertDetail takes as its trackID. Each other call is one
 * DBHelper statement, and where ?? "" appears a null stop ID is bound as an empty string, so it
 * matches no stop.
 */
using System;
using System.Data;

namespace DataAccess.EffectTrack.EffectTrackDALTableAdapters
{
    public class TrackContentTableAdapter
    {
        public DataTable GetByLineStopID(string lineStopID)
        {
            return DBHelper.Fill("SELECT t.TrackID, t.LineStopID, t.UserID, u.UserName, t.TrackContent, t.IsAgree, t.TrackTime FROM L_TrackContent t"
                + " LEFT JOIN L_UserInfo u ON u.UserID = t.UserID WHERE t.LineStopID = @p0 ORDER BY t.TrackID", lineStopID ?? "");
        }

        public DataTable GetLastUnPassed(string lineStopID)
        {
            // Only the newest refused judgement, found by highest TrackID; the table is empty when
            // none was refused.
            return DBHelper.Fill("SELECT TrackContent FROM L_TrackContent WHERE LineStopID = @p0 AND IsAgree = FALSE ORDER BY TrackID DESC LIMIT 1", lineStopID ?? "");
        }

        public int Insert(string lineStopID, string userID, string trackContent, bool isAgree)
        {
            // RETURNING makes ExecuteScalar yield the generated TrackID.
            return Convert.ToInt32(DBHelper.Scalar("INSERT INTO L_TrackContent (LineStopID, UserID, TrackContent, IsAgree) VALUES (@p0, @p1, @p2, @p3) RETURNING TrackID", lineStopID, userID, trackContent, isAgree));
        }

        public int InsertDetail(int trackID, int analysisID, int preventID)
        {
            return DBHelper.Execute("INSERT INTO L_TrackDetail (TrackID, AnalysisID, PreventID) VALUES (@p0, @p1, @p2)", trackID, analysisID, preventID);
        }

        public int UpdateIsAgree(bool isAgree, int trackID)
        {
            return DBHelper.Execute("UPDATE L_TrackContent SET IsAgree = @p0 WHERE TrackID = @p1", isAgree, trackID);
        }

        public int DeleteByTrackID(int trackID)
        {
            return DBHelper.Execute("DELETE FROM L_TrackContent WHERE TrackID = @p0", trackID);
        }

        public int DeleteByLineStopID(string lineStopID)
        {
            return DBHelper.Execute("DELETE FROM L_TrackContent WHERE LineStopID = @p0", lineStopID ?? "");
        }

        /// <summary>The items to judge: each open analysis of the stop with its measure and stop reason.</summary>
        public DataTable GetTrackContent(string lineStopID)
        {
            // The inner joins keep only analyses that have a measure and a known stop reason. The
            // memo comes through a LEFT JOIN, so its column may be null.
            return DBHelper.Fill("SELECT a.LineStopID, a.AnalysisID, p.PreventID, a.StopReasonID, r.StopReasonName, r.StopReasonTypeID, m.StopReasonMemo,"
                + " a.AnalysisContent, p.PreventContent FROM L_Analysis a JOIN L_Prevent p ON p.AnalysisID = a.AnalysisID JOIN L_StopReason r ON r.StopReasonID = a.StopReasonID"
                + " LEFT JOIN L_StopReasonMemo m ON m.LineStopID = a.LineStopID AND m.StopReasonID = a.StopReasonID WHERE a.LineStopID = @p0 AND a.State = 0"
                + " ORDER BY a.StopReasonID", lineStopID ?? "");
        }
    }
}

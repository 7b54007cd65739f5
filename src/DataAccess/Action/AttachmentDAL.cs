/*
 * Reads, adds and removes rows of L_Attachment with SQL run through DBHelper. The positional @p0,
 * @p1, ... take the trailing arguments in order.
 */
using System;
using System.Data;

namespace DataAccess.Action.CommonInActDALTableAdapters
{
    public class AttachmentTableAdapter
    {
        /// <summary>The stop's attachments of a step and stop reason; a null or 0 argument means any.</summary>
        public DataTable GetAttachment(string lineStopID, int? stopReasonID, int? step)
        {
            // Zero stands for "any" in the SQL, so a null reason or step becomes 0. For example,
            // step 3 with a null reason returns every step-3 attachment of the stop, in
            // AttachmentID order.
            return DBHelper.Fill("SELECT AttachmentID, LineStopID, StopReasonID, Step, Path FROM L_Attachment WHERE LineStopID = @p0"
                + " AND (@p1 = 0 OR StopReasonID = @p1) AND (@p2 = 0 OR Step = @p2) ORDER BY AttachmentID", lineStopID ?? "", stopReasonID ?? 0, step ?? 0);
        }

        public int Insert(string lineStopID, int? stopReasonID, int? step, string path)
        {
            // A null reason or step is stored as NULL, not 0. Such rows match GetAttachment's
            // filter only when that filter is 0.
            return DBHelper.Execute("INSERT INTO L_Attachment (LineStopID, StopReasonID, Step, Path) VALUES (@p0, @p1, @p2, @p3)",
                lineStopID, (object)stopReasonID ?? DBNull.Value, (object)step ?? DBNull.Value, path);
        }

        public int DeleteByPath(string path)
        {
            // A null path becomes an empty string, so only rows whose Path is empty are deleted.
            return DBHelper.Execute("DELETE FROM L_Attachment WHERE Path = @p0", path ?? "");
        }
    }
}

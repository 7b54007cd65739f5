using System.Data;
using DataAccess.Action.CommonInActDALTableAdapters;

namespace BusinessLogic.Action
{
    /// <summary>
    /// The files uploaded for the steps of a stop. The page stores each as "..\Attachment\{stop}\{step}\{file}",
    /// relative to itself (~/Attachment/Attachment.aspx).
    /// </summary>
    public partial class Attachment
    {
        private AttachmentTableAdapter adapter = new AttachmentTableAdapter();

        public bool CheckHaveAttach(string lineStopID)
        {
            return CheckHaveAttach(lineStopID, null, null);
        }

        /// <summary>Whether the stop has attachments of the stop reason and step (null or 0: any).</summary>
        public bool CheckHaveAttach(string lineStopID, int? stopReasonID, int? step)
        {
            return adapter.GetAttachment(lineStopID, stopReasonID, step).Rows.Count > 0;
        }

        /// <summary>The stop's attachments of a step (Path column).</summary>
        public DataTable GetAttachment(string lineStopID, int? step)
        {
            return adapter.GetAttachment(lineStopID, null, step);
        }

        public void InsertAttachment(string lineStopID, int? stopReasonID, int? step, string path)
        {
            adapter.Insert(lineStopID, stopReasonID, step, path);
        }

        public void DeleteAttachment(string path)
        {
            adapter.DeleteByPath(path);
        }

        /// <summary>The file name of a stored path.</summary>
        public static string SetFileName(string path)
        {
            return path.Substring(path.Replace('\\', '/').LastIndexOf('/') + 1);
        }

        /// <summary>The app-relative virtual path (~/Attachment/...) of a stored path.</summary>
        public static string ConverntPath(string path)
        {
            return "~/" + path.Replace('\\', '/').Substring(3);
        }
    }
}

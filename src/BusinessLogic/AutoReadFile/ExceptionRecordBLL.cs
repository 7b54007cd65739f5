using System.Data;
using LS.AutoReadFile.SourcefileTableAdapters;

namespace BusinessLogic.AutoReadFile
{
    /// <summary>
    /// The import's exception records, for AutoReadFile/ExceptionRecord.aspx.
    /// </summary>
    public partial class ExceptionRecordBLL
    {
        private L_ExceptionRecordTableAdapter adapter = new L_ExceptionRecordTableAdapter();

        public DataTable GetExceptionRecord()
        {
            return adapter.GetData();
        }

        /// <summary>The records whose line and product names contain the given texts (none: any).</summary>
        public DataTable GetExceptionRecordByCondition(string LineName, string ProductName)
        {
            return adapter.GetDataByCondition(LineName, ProductName);
        }

        public int DeleteExceptionRecord(int RecordID)
        {
            return adapter.Delete(RecordID);
        }
    }
}

using System;
using System.Data;
using DataAccess;

namespace LS.AutoReadFile.SourcefileTableAdapters
{
    /// <summary>
    /// The line stops the production-file import creates.
    /// </summary>
    public class L_StopInfoDetailTableAdapter
    {
        /// <summary>
        /// The highest sequence number of today's Line-Stop IDs ("LS" + yyMMdd + number), or null
        /// when there is none today.
        /// </summary>
        public string returnMaxID1()
        {
            object max = DBHelper.Scalar("SELECT MAX(CAST(SUBSTRING(LineStopID FROM 9) AS int)) FROM L_StopInfoDetail"
                + " WHERE LineStopID LIKE @p0 AND SUBSTRING(LineStopID FROM 9) ~ '^[0-9]+$'", "LS" + DateTime.Now.ToString("yyMMdd") + "%");
            return max == null ? null : max.ToString();
        }

        public int Insert(string lineStopID, int lineID, int productID, DateTime lineStopTime, DateTime lineStartTime, int roundTime)
        {
            return DBHelper.Execute("INSERT INTO L_StopInfoDetail (LineStopID, LineID, ProductID, LineStopTime, LineStartTime, RoundTime, CurrState)"
                + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, 0)", lineStopID, lineID, productID, lineStopTime, lineStartTime, roundTime);
        }

        /// <summary>The ID of the line of this name, or null.</summary>
        public object GetLineIDByName(string lineName)
        {
            return DBHelper.Scalar("SELECT LineID FROM L_LineInfo WHERE LineName = @p0", lineName);
        }

        /// <summary>The ID of the product of this name, or null.</summary>
        public object GetProductIDByName(string productName)
        {
            return DBHelper.Scalar("SELECT ProductID FROM L_ProductInfo WHERE ProductName = @p0", productName);
        }
    }

    /// <summary>
    /// The import's records whose line or product is not in the master data.
    /// </summary>
    public class L_ExceptionRecordTableAdapter
    {
        private const string Select = "SELECT RecordID, LineName, ProductName, LineStopTime, LineStartTime, FileName, RecordTime FROM L_ExceptionRecord ";

        public DataTable GetData()
        {
            return DBHelper.Fill(Select + "ORDER BY RecordID DESC");
        }

        public DataTable GetDataByCondition(string lineName, string productName)
        {
            return DBHelper.Fill(Select + "WHERE COALESCE(LineName, '') ILIKE @p0 AND COALESCE(ProductName, '') ILIKE @p1 ORDER BY RecordID DESC",
                "%" + lineName + "%", "%" + productName + "%");
        }

        public int Insert(string lineName, string productName, DateTime? lineStopTime, DateTime? lineStartTime, string fileName)
        {
            return DBHelper.Execute("INSERT INTO L_ExceptionRecord (LineName, ProductName, LineStopTime, LineStartTime, FileName) VALUES (@p0, @p1, @p2, @p3, @p4)",
                lineName, productName, lineStopTime, lineStartTime, fileName);
        }

        public int Delete(int recordID)
        {
            return DBHelper.Execute("DELETE FROM L_ExceptionRecord WHERE RecordID = @p0", recordID);
        }
    }
}

/*
 * Web service that reports line-stop counts per supplier from the SupplierReportStat report
 * tables. Monthly queries use the "Supplier Quality" category and quarterly ones use "Supplier
 * Delivery". Each kind returns either one supplier's total as an int or a per-supplier table.
 * Year, month and quarter arrive as strings and are trimmed and parsed with int.Parse, so null or
 * non-numeric input throws. A last method answers whether a supplier id is in use by delegating to
 * DetailFillBLL.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using BusinessLogic.ReportCenter;
using BusinessLogic.DetailFill;
using BusinessLogic.Component;
using BusinessLogic.Component.StationMachine;


using DataAccess.ReportCenter;
using DataAccess;
using DataAccess.Component;
using DataAccess.Component.StationMachine;


namespace LS.ReportCenter
{
    /// <summary>
    /// Summary description for se
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class se : System.Web.Services.WebService
    {
        /// <summary>
        /// One report adapter per service instance, used by all four report methods.
        /// </summary>
        private SupplierReportStat supplierInfoApt = new SupplierReportStat();




        /// <summary>
        /// 返回某个供应商某年某个月的关键生产线中断次数
        /// </summary>
        /// <param name="supplierID">供应商编号</param>
        /// <param name="eYear">年份</param>
        /// <param name="eMonth">月份</param>
        /// <returns>关键生产线中断次数</returns>
        [WebMethod]
        public int GetInnerLSByIDYearMonth(string supplierID,string eYear,string eMonth)
        {
            // The report for the given month, supplier and "Supplier Quality" category is summed
            // row by row. An empty report gives 0.
            int innerStopTimes = 0;
            DataTable report = supplierInfoApt.GetSupplierStatReportTableByMonthAndOther(int.Parse(eYear.Trim ()), 
                                                                                       int.Parse(eMonth.Trim ()), 
                                                                                       null, null, 
                                                                                       supplierID, 
                                                                                       "Supplier Quality", 
                                                                                       null);
            for (int i = 0; i < report.Rows.Count; i++)
            {
                // Each stopTime cell must hold an integer string; a DBNull cell turns into an
                // empty string and makes int.Parse throw. For example, cells "2" and "3" give 5.
                innerStopTimes += int.Parse(report.Rows[i]["stopTime"].ToString());
            }
            return innerStopTimes;

        }
        /// <summary>
        /// 返回某年某个月的关键生产线中断
        /// </summary>
        /// <param name="eYear">当前时间的年份</param>
        /// <param name="eMonth">当前时间的月份</param>
        /// <returns>关键生产线中断</returns>
        /// stopTimeTable
        [WebMethod]
        public DataTable GetInnerLsByYearMonth(string eYear, string eMonth)
        {
            // The same monthly query with no supplier filter, so rows for every supplier come back
            // and are grouped below.
            DataTable report = supplierInfoApt.GetSupplierStatReportTableByMonthAndOther(int.Parse(eYear.Trim ()),
                                                                                       int.Parse(eMonth.Trim ()),
                                                                                       null, null,
                                                                                       null,
                                                                                       "Supplier Quality",
                                                                                       null);
            // Returning null for an empty report also keeps the Rows[0] read below from running on
            // an empty table.
            if (report.Rows.Count == 0)
            {
                return null;
            }
            DataTable stopTimes = new DataTable ();
            stopTimes.Columns.Add (new DataColumn ("SupplierID", typeof (string)));
            stopTimes.Columns.Add (new DataColumn ("StopTime", typeof (string)));
            for (int i = 0; i < report.Rows.Count; i++)
            {
                DataRow dr = stopTimes.NewRow ();
                // Column lookups in a DataTable ignore case when the name is unique, so
                // "SupplierId" reaches the SupplierID column.
                dr["SupplierId"] = report.Rows[i]["SupplierID"];
                dr["StopTime"] = report.Rows[i]["StopTime"];
                stopTimes.Rows.Add (dr);
            }
            stopTimes.AcceptChanges ();
            DataTable table = new DataTable ();
            // A DataTable returned from a web method needs a TableName to be serialized.
            table.TableName = "SupplierQualityStopTimeTable";
            table.Columns.Add (new DataColumn ("SupplierID", typeof (string)));
            table.Columns.Add (new DataColumn ("StopTime", typeof (string)));
            DataRow newRow = table.NewRow ();
            // The first report row seeds the result, and the loop below starts at index 1.
            newRow["SupplierID"] = stopTimes.Rows[0]["SupplierID"];
            newRow["StopTime"] = stopTimes.Rows[0]["StopTime"];
            table.Rows.Add (newRow);
            table.AcceptChanges ();

            // Each later row is compared with every result row by SupplierID text. A match adds
            // its stop count to the stored one, and no match appends a new row. For example,
            // (A,2), (B,1), (A,3) becomes (A,5), (B,1).
            for (int i = 1; i < stopTimes.Rows.Count; i++)
            {
                bool add = true;
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    if (stopTimes.Rows[i]["SupplierID"].ToString () == table.Rows[j]["SupplierID"].ToString ())
                    {
                        // Both values are parsed from strings, and the int sum is stored back as a
                        // string in the string column.
                        table.Rows[j]["StopTime"] = int.Parse (table.Rows[j]["StopTime"].ToString ().Trim ())
                            + int.Parse (stopTimes.Rows[i]["StopTime"].ToString ().Trim ());
                        add = false;
                        // AcceptChanges after each edit leaves every row in the Unchanged state.
                        table.AcceptChanges ();
                    }
                }
                if (add)
                {
                    DataRow dataRow = table.NewRow ();
                    dataRow["SupplierID"] = stopTimes.Rows[i]["SupplierID"];
                    dataRow["StopTime"] = stopTimes.Rows[i]["StopTime"];
                    table.Rows.Add (dataRow);
                    table.AcceptChanges ();
                }
            }
            if (table.Rows.Count == 0)
            {
                return null;
            }
            else
                return table;
        }


        /// <summary>
        /// 返回某个供应商某年某个季度的外部原因造成的关键生产线中断次数
        /// </summary>
        /// <param name="supplierID">供应商编号</param>
        /// <param name="eYear">年份</param>
        /// <param name="eQuarter">季度</param>
        /// <returns>返回外部原因造成的关键生产线中断次数</returns>
        [WebMethod]
        public int GetOuterLSByIDYearMonth(string supplierID, string eYear, string eQuarter)
        {
            // Same summing as the monthly count, for a year and quarter under the "Supplier
            // Delivery" category; an empty report gives 0.
            int outerStopTimes = 0;
           DataTable  report = supplierInfoApt.GetSupplierStatReportTableByQuarterAndOther(int.Parse(eYear.Trim()),
                                                                                       int.Parse(eQuarter.Trim()),
                                                                                       null, null,
                                                                                       supplierID,
                                                                                       "Supplier Delivery",
                                                                                       null);
            for (int i = 0; i < report.Rows.Count; i++)
            {
                // A non-integer or DBNull stopTime cell makes int.Parse throw.
                outerStopTimes += int.Parse(report.Rows[i]["stopTime"].ToString());
            }
            return outerStopTimes;
        }
        /// <summary>
        /// 返回某年某个季度的关键生产线中断
        /// </summary>
        /// <param name="eYear">当前时间的年份</param>
        /// <param name="eQuarter">当前时间的季度</param>
        /// <returns>关键生产线中断</returns>
        /// stopTimeTable
        [WebMethod]
        public DataTable GetOuterLSByYearMonth(string eYear, string eQuarter)
        {
            // Quarterly query with no supplier filter, grouped per supplier below.
            DataTable report = supplierInfoApt.GetSupplierStatReportTableByQuarterAndOther(int.Parse(eYear.Trim()),
                                                                                       int.Parse(eQuarter.Trim()),
                                                                                       null, null,
                                                                                       null,
                                                                                       "Supplier Delivery",
                                                                                       null);
            // An empty report returns null before the first row is read.
            if (report.Rows.Count == 0)
            {
                return null;
            }
            DataTable stopTimes = new DataTable();
            stopTimes.Columns.Add(new DataColumn("SupplierID", typeof(string)));
            stopTimes.Columns.Add(new DataColumn("StopTime", typeof(string)));
            for (int i = 0; i < report.Rows.Count; i++)
            {
                DataRow dr = stopTimes.NewRow();
                dr["SupplierId"] = report.Rows[i]["SupplierID"];
                dr["StopTime"] = report.Rows[i]["StopTime"];
                stopTimes.Rows.Add(dr);
            }
            stopTimes.AcceptChanges();
            DataTable table = new DataTable();
            // The table name lets the returned DataTable be serialized.
            table.TableName = "SupplierDeliveryStopTimeTable";
            table.Columns.Add(new DataColumn("SupplierID", typeof(string)));
            table.Columns.Add(new DataColumn("StopTime", typeof(string)));
            DataRow newRow = table.NewRow();
            newRow["SupplierID"] = stopTimes.Rows[0]["SupplierID"];
            newRow["StopTime"] = stopTimes.Rows[0]["StopTime"];
            table.Rows.Add(newRow);
            table.AcceptChanges();

            // Each later row's stop count is added to the result row with the same SupplierID
            // text, or appended as a new row, so each supplier appears once.
            for (int i = 1; i < stopTimes.Rows.Count; i++)
            {
                bool add = true;
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    if (stopTimes.Rows[i]["SupplierID"].ToString() == table.Rows[j]["SupplierID"].ToString())
                    {
                        table.Rows[j]["StopTime"] = int.Parse(table.Rows[j]["StopTime"].ToString().Trim())
                            + int.Parse(stopTimes.Rows[i]["StopTime"].ToString().Trim()); ;
                        add = false;
                        table.AcceptChanges();
                    }
                }
                if (add)
                {
                    DataRow dataRow = table.NewRow();
                    dataRow["SupplierID"] = stopTimes.Rows[i]["SupplierID"];
                    dataRow["StopTime"] = stopTimes.Rows[i]["StopTime"];
                    table.Rows.Add(dataRow);
                    table.AcceptChanges();
                }
            }
            if (table.Rows.Count == 0)
            {
                return null;
            }
            else
                return table;
        }




        [WebMethod]
        public bool IsTheSupplierIDUsed(string supplierID) 
        {
            // The answer comes entirely from DetailFillBLL.IsTheSupplierUsed for the given id.
            DetailFillBLL detailFillBll = new DetailFillBLL();
            return detailFillBll.IsTheSupplierUsed(supplierID);
        }

    }
}

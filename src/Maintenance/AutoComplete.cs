/*
 * A script-callable ASMX web service that supplies autocomplete suggestions for line names,
 * product names, line stop IDs and supplier data. Line and product lookups turn '*' into '%', pass
 * the text to a business-layer query and return the first count names. Stop IDs are loaded in full
 * and filtered in memory. Supplier calls are forwarded to a remote service proxy. The line,
 * product and stop-ID methods return null when their query yields no rows.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using BusinessLogic.Maintenance;
using DataAccess.Maintenance;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Web.Script.Services;


namespace LS.Maintenance
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    // 若要允许使用 ASP.NET AJAX 从脚本中调用此 Web 服务，请取消对下行的注释。 
    [System.Web.Script.Services.ScriptService]
    public class AutoComplete : System.Web.Services.WebService
    {
        /// <summary>
        /// Business objects and result tables held per service instance; each lookup method
        /// reassigns its table, so these initial empty tables are replaced on every call.
        /// </summary>
        private BusinessLogic.Maintenance.LineInfoManagerBLL lineInfo = new LineInfoManagerBLL();
        private MaintenanceDAL.L_LineInfoDataTable lineInfoTable = new MaintenanceDAL.L_LineInfoDataTable();

        private BusinessLogic.Maintenance.ProductInfoManagerBLL productInfo = new ProductInfoManagerBLL();
        private MaintenanceDAL.L_ProductInfoDataTable productInfoTable = new MaintenanceDAL.L_ProductInfoDataTable();

        private BusinessLogic.ReportCenter.ViewEveryStepOfActions LineStopIdAdapter = new BusinessLogic.ReportCenter.ViewEveryStepOfActions();
        private DataAccess.ReportCenter.ReportCenterDAL.L_StopInfoDetailDataTable lineStopIdTable = new DataAccess.ReportCenter.ReportCenterDAL.L_StopInfoDetailDataTable();

        /// <summary>
        /// 支持可选类型“产线名称”的自动完成
        /// </summary>
        /// <param name="prefixText">搜索“产线名称”栏含有此属性的记录</param>
        /// <param name="count">获取记录的条数</param>
        /// <returns>含有可选的“产线名称”的集合</returns>
        [WebMethod]
        public string[] GetLineNameList(string prefixText, int count)
        {
            // A user-typed '*' becomes '%' before the text reaches the query.
            string _prefixText = prefixText.Replace('*', '%');
            // A negative count makes the List constructor throw ArgumentOutOfRangeException.
            List<string> items = new List<string>(count);
            lineInfoTable = lineInfo.GetAllLineNameBy(_prefixText);
            if (lineInfoTable.Count == 0)
            {
                return null;
            }
            // Trims count to the rows found: 3 matches with count 10 returns 3 names.
            if (lineInfoTable.Count < count)
            {
                count = lineInfoTable.Count;
            }

            for (int i = 0; i < count; i++)
            {
                items.Add(lineInfoTable[i].LineName);
            }
            return items.ToArray();
        }


        /// <summary>
        /// 支持可选类型“产品名称”的自动完成
        /// </summary>
        /// <param name="prefixText">搜索“产品名称”栏含有此属性的记录</param>
        /// <param name="count">获取记录的条数</param>
        /// <returns>含有可选的“产品称”的集合</returns>
        [WebMethod]
        public string[] GetProductNameList(string prefixText, int count)
        {
            // Same flow as GetLineNameList, applied to product names.
            string _prefixText = prefixText.Replace('*', '%');
            List<string> items = new List<string>(count);
            productInfoTable = productInfo.GetAllProductNameBy(_prefixText);
            if (productInfoTable.Count == 0)
            {
                return null;
            }
            if (productInfoTable.Count < count)
            {
                count = productInfoTable.Count;
            }

            for (int i = 0; i < count; i++)
            {
                items.Add(productInfoTable[i].ProductName);
            }
            return items.ToArray();
        }

        [WebMethod]
        public string[] GetAllLineStopID(string prefixText, int count)
        {
            // Returns at most count stop IDs that contain the typed text.
            string _prefixText = prefixText.Replace('*', '%');
            List<string> items = new List<string>(count);
            // Loads every stop ID and filters here rather than in the query, so the cost grows
            // with the whole table.
            lineStopIdTable = LineStopIdAdapter.GetAllLineStopID();
            // Null is returned only when no stop IDs exist at all; when some exist but none match,
            // an empty array is returned.
            if (lineStopIdTable.Rows.Count == 0)
            {
                return null;
            }

            for (int i = 0; i < lineStopIdTable.Count && items.Count < count; i++)
            {
                // A case-insensitive substring test on prefixText as passed in, so 'ab' matches
                // 'LS-AB01'.
                if (lineStopIdTable[i].LineStopID.IndexOf(prefixText, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    items.Add(lineStopIdTable[i].LineStopID);
                }
            }
            return items.ToArray();
        }



        [WebMethod]
        public string[] getSupplierNameList(string prefixText, int count)
        {
            // Each supplier method builds a new proxy and makes a remote call, so its results and
            // exceptions come from that service.
            LS.WebReference.AutoComplete BusinessLogicAuto = new LS.WebReference.AutoComplete();
            // Only this supplier method converts '*' to '%'; the ID and name lookups below pass
            // their text unchanged.
            string _prefixText = prefixText.Replace('*', '%');
            return BusinessLogicAuto.getSupplierNameList(_prefixText, count);
        }
        [WebMethod]
        public string getSupplierIDByName(string SupplierName)
        {
            LS.WebReference.AutoComplete BusinessLogicAuto = new LS.WebReference.AutoComplete();
            return BusinessLogicAuto.getSupplierIDByName(SupplierName);
        }
        [WebMethod]
        public string getSupplierNameByID(string SupplierID)
        {
            LS.WebReference.AutoComplete BusinessLogicAuto = new LS.WebReference.AutoComplete();
            return BusinessLogicAuto.getSupplierNameByID(SupplierID);
        }
    }
}

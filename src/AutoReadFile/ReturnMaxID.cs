/*
 * Builds an ID from "LS", today's two-digit year, month and day, and a sequence suffix taken from
 * the adapter's returnMaxID1 query. The result has the form LS + yyMMdd + suffix, and the suffix
 * is "00" when the query returns null.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;

using System.Data.OleDb;
using System.Web.Mail;


using LS.AutoReadFile.SourcefileTableAdapters;
using BusinessLogic.TeamBuild;
using System.Transactions;
using DataAccess;

#region 自动读取文件

namespace LS.AutoReadFile
{
    /*取得LSID*/
    public class ReturnMaxID
    {
        public string returnLSID()
        {
            string LSID = "";

            string dlYMD = "";
            DateTime nowdate = DateTime.Now;
            dlYMD += nowdate.Year.ToString().Substring(2, 2);
            dlYMD += nowdate.Month.ToString().PadLeft(2, '0');
            dlYMD += nowdate.Day.ToString().PadLeft(2, '0');
            LSID += "LS" + dlYMD;

            string clsid = "";

            LS.AutoReadFile.SourcefileTableAdapters.L_StopInfoDetailTableAdapter maxAdapter = new L_StopInfoDetailTableAdapter();
            string maxID = maxAdapter.returnMaxID1();
            if (maxID != null)
            {
                // The suffix is the stored maximum plus one, padded to at least two digits. "7"
                // becomes "08", but "99" becomes "100" because PadLeft never shortens, and a
                // non-numeric value makes int.Parse throw.
                clsid = Convert.ToString(int.Parse(maxID) + 1).PadLeft(2, '0');
            }
            else
            {
                clsid = "0".PadLeft(2, '0');
            }

            LSID += clsid;
            return LSID;
        }
    }
}
#endregion

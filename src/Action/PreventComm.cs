/*
 * Records the sign-off of one preventive measure for a line stop. When that sign-off completes the
 * prevention stage, it advances the stop and mails the next handlers a link to the effectiveness
 * page. ComInsert does the update, the state check and the mail, and GetMail builds the detail
 * section of that mail according to nowState. ComInsert reads the current HTTP request to build
 * the link, so it must run within a request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility.Tools;
using BusinessLogic.Action;
using Utility;
using System.Data.SqlClient;


namespace LS.Action
{
    public class PreventComm
    {
        public PreventComm()
        { }
        /// <summary>
        /// Returns CLAE0003 plus any mail-failure text when the stop advanced, otherwise only
        /// mailFailure, which is empty on that path. The measure is marked finished before the
        /// state check, so that update stays even if a later step throws.
        /// </summary>
        public string ComInsert(string mailTile, string lineStopID, int nowState, string userID, int preventID, string memo)
        {
            CommActionBLL emailByID = new CommActionBLL();
            BusinessLogic.DetailFill.DetailFillBLL stateChange = new BusinessLogic.DetailFill.DetailFillBLL();
            PreventBLL _PreventBLL = new PreventBLL();
            MailService objMail = new MailService();
            string mailFailure = "";

            if (lineStopID == null)
            {
                throw new Exception(Resources.LSResource.CLAE0005);
            }
            //把分析报告修改为已完成
            BusinessLogic.Action.FinishedBLL _FinishedBLL = new FinishedBLL();
            // Convert.ToInt32(true) is 1, so the measure is stored as finished together with its
            // memo.
            _FinishedBLL.UpdateState(Convert.ToInt32(true), preventID, memo);

            CommActionBLL stopDetailBLL = new CommActionBLL();
            DataAccess.Action.CommonInActDAL.LStopInfoDetailDataTable stopDetailTable = stopDetailBLL.GetStopDetailByID(lineStopID);
            // Assumes at least one detail row exists; an unknown ID throws here. Only state 4
            // moves on to the effectiveness step, once every measure is signed off.
            if (stopDetailTable[0].CurrState == (int)CurrentDealFlag.Prevent && _PreventBLL.CheckAllFinished(lineStopID))
            {
                stateChange.ChangeCurrStateByLineStopID(lineStopID);
                if (emailByID.CanSendEmail(lineStopID, 5, nowState))
                {
                    string fromEmail = emailByID.GetFromEmail(userID);
                    string strEmail = emailByID.GetEmailAddr(lineStopID, 5);
                    string strSubject = "LineStopID:" + lineStopID + " " + mailTile + " waiting for you to deal with effectiveness";
                    string str = "~/EffectTrack/EffectTrack.aspx?lineStopID=" + lineStopID;
                    string url = str.Substring(0, str.LastIndexOf('?'));
                    str = HttpContext.Current.Request.Url.Scheme + "://"
                        + HttpContext.Current.Request.Url.Authority
                        + VirtualPathUtility.ToAbsolute(url)
                        + str.Substring(str.LastIndexOf('?'));
                    // 添加一条转到具体页面的超链
                    str = " <a href =" + str + ">" + str + "</a>";
                    string buf = CommAction.InsertEmailBody();

                    string strBody = ActionTools.format(buf, lineStopID, "effectiveness",
                        strSubject, GetMail(lineStopID, nowState), str);
                    // A send failure is caught and reported to the caller as ',' plus CLAE0011;
                    // the state change made above is not undone.
                    try
                    {
                        objMail.SendMail(fromEmail, "LineStopAdmin", strEmail, strSubject, strBody);
                    }
                    catch
                    {
                        mailFailure = "," + Resources.LSResource.CLAE0011;
                    }
                }

                return Resources.LSResource.CLAE0003 + mailFailure;
            }
            return mailFailure;
        }

        /// <summary>
        /// Returns an empty string for any nowState other than 1, 2 or 3, though GetStopReasonMemo
        /// is still called. State 3 also adds the tracking section between the stop details and the
        /// round section.
        /// </summary>
        public string GetMail(string lineStopID, int nowState)
        {
            CommActionBLL emailByID = new CommActionBLL();
            BusinessLogic.Action.AnalysisBLL att = new AnalysisBLL();
            BusinessLogic.Action.RoundBLL act = new RoundBLL();
            string strBody = "";
            CommAction _CommAction = new CommAction();
            StopReasonDetail[] stopReasonDetails = _CommAction.GetStopReasonMemo(lineStopID);
            if (nowState == 1 || nowState == 3 || nowState == 2)
            {
                strBody = emailByID.GetStopDetailEmailBody(lineStopID, stopReasonDetails);
                if (nowState == 3)
                    strBody += emailByID.GetTrackEmail(lineStopID);
                strBody += act.GetRoundEmailBody(lineStopID);
                strBody += att.GetAnEmail(lineStopID, 2);
            }
            return strBody;
        }
    }
}

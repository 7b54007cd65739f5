/*
 * Sends reminder mails for overdue line stops from a background timer. The constructor creates the
 * timer stopped; callers set the interval in hours with SetSendInterval, then start or stop the
 * timer with SetTimeEnabled. On weekdays each tick loads the overdue rows, looks up the admin
 * user's email and mails up to eachsendmailcount rows. Each row is marked through
 * OverDueBLL.Update once its mail has gone out. Overdue time in the mail body is counted in
 * working days by GetWorkDays.
 */
using System;
using System.Configuration;
using System.Web;
using System.Threading;
using BusinessLogic.Action;
using BusinessLogic.UserManager;

namespace LS
{
    public class AutoSendEmail
    {
        /// <summary>
        /// Timer interval in milliseconds, set by SetSendInterval; it stays 0 until that method is
        /// called.
        /// </summary>
        public double period;
        private System.Threading.Timer Time;
        //超期后，距离第一封和第二封邮件的天数  
        public int overdueworkdays1 = Convert.ToInt32(ConfigurationManager.AppSettings["overdueworkdays1"]);
        /// <summary>
        /// A missing setting gives 0 because Convert.ToInt32(null) returns 0, while a non-numeric
        /// value throws FormatException when the object is constructed.
        /// </summary>
        public int overdueworkdays2 = Convert.ToInt32(ConfigurationManager.AppSettings["overdueworkdays2"]);
        //每次定时执行发送邮件的次数
        public int eachsendmailcount = Convert.ToInt32(ConfigurationManager.AppSettings["eachsendmailcount"]);
        //构造方法 实例化定时器	 
        public AutoSendEmail()
        {
            // The timer is created with no due time, so no tick fires until SetTimeEnabled(true)
            // is called.
            Time = new System.Threading.Timer(new TimerCallback(Time_Tick));
        }
        //发送邮件
        private void Time_Tick(object obj)
        {
            // Ticks on Saturday or Sunday return at once without loading anything.
            if (DateTime.Now.DayOfWeek == DayOfWeek.Sunday || DateTime.Now.DayOfWeek == DayOfWeek.Saturday) return;
            OverDueBLL OverDueLine = new OverDueBLL();
            int currState = 1;
            // The Interval setting is what is passed to GetDueDate here, not the timer period.
            int.TryParse(System.Configuration.ConfigurationManager.AppSettings["Interval"], out currState);
            DataAccess.Action.OverDueDateDAL.OverDueDataTable _OverDueDateDAL = OverDueLine.GetDueDate(currState);
            if (_OverDueDateDAL.Count == 0) return;
            string strFrom = "admin", strTo = "", strSubject = "", strEmail = "", strKeyWords = "", strCC = "", strBody = "", str = "";
            int j = 0;
            //获取管理员邮箱
            try
            {
                DataAccess.UserManager.UserManagerDAL.UserInfoDataTable _UserInfoTable = new DataAccess.UserManager.UserManagerDAL.UserInfoDataTable();
                UserInfoManagerBLL _UserInfo = new UserInfoManagerBLL();
                _UserInfoTable = _UserInfo.GetUserByID(strFrom);
                // Falls back to a fixed address when the admin user has no row or no email. If the
                // lookup itself throws, strTo stays empty.
                if (_UserInfoTable.Count != 0 && _UserInfoTable[0].Email != String.Empty && _UserInfoTable[0].Email != null)
                    strTo = _UserInfoTable[0].Email;
                else strTo = "CARAdmin@company.example";
            }
            catch
            { }
            try
            {
                for (j = 0; j < _OverDueDateDAL.Count; j++)
                {
                    // Caps the work per tick: with 10 overdue rows and eachsendmailcount 3, only
                    // rows 0 to 2 are mailed on this tick.
                    if (!(j < eachsendmailcount))
                        return;
                    //超期的天数
                    int overduedays = GetWorkDays(_OverDueDateDAL[j].PreFinishedDate, DateTime.Now);
                    try
                    {
                        //加上预防措施负责人的邮箱
                        strCC = _OverDueDateDAL[j].PreventEmail + ";";
                        //邮件收件人
                        strEmail = _OverDueDateDAL[j].Email;
                        //邮件标题
                        strSubject = _OverDueDateDAL[j].LineStopID + "-Is Not Finished";
                        //邮件内容
                        strBody = "Hi, Guys:<Br/><Br/>" + _OverDueDateDAL[j].LineStopID + " is waiting for you finished signature.<Br/>";
                        strBody = strBody + "Title: " + _OverDueDateDAL[j].LineStopID + "Wait for you finished signature<Br/>";
                        strBody += "<font color = red>Over due time:";
                        // GetWorkDays never returns a negative count, so one of these three
                        // branches always adds the duration text.
                        if (overduedays > 1)
                            strBody += overduedays + " work days.</font><Br/><Br/>";
                        else if (overduedays == 1)
                            strBody += overduedays + " work day.</font><Br/><Br/>";
                        else if (overduedays == 0)
                            strBody += "below 1 work day.</font><Br/><Br/>";
                        // The link's scheme and host come from HttpPrefix.Prefix rather than the
                        // current request; when it is null the mail carries no link.
                        if (HttpPrefix.Prefix != null)
                        {
                            str = "~\\Action\\Prevent.aspx?openFinished=1&lineStopID=" + _OverDueDateDAL[j].LineStopID;
                            string url = System.Web.VirtualPathUtility.ToAbsolute(str.Substring(0, str.LastIndexOf('?')));
                            str = HttpPrefix.Prefix + url + str.Substring(str.LastIndexOf('?'));
                            // 添加一条转到具体页面的超链
                            str = " <a href =" + str + ">" + str + "</a>";
                            strBody += str;
                        }
                        strBody += "<Br/><Br/>Thanks.";
                        //初始化邮件操作对象并发送邮件
                        MailService SendMail = new MailService();
                        SendMail.SendMail(strTo, strFrom, strCC, strEmail, strSubject, strBody);
                        // Runs only after SendMail returns, so a row whose mail threw is not
                        // marked.
                        OverDueLine.Update(_OverDueDateDAL[j].PreventID, _OverDueDateDAL[j].LineStopID);
                    }
                    catch (Exception ex)
                    {
                        // A failure on one row is logged to standard error, and the loop goes on
                        // with the next row.
                        strKeyWords = ex.GetBaseException().Message;
                        Console.Error.WriteLine("Reminder for " + _OverDueDateDAL[j].LineStopID + " failed: " + strKeyWords);
                    }
                    finally
                    {
                        overduedays = 0;
                        strEmail = String.Empty;
                    }
                }
            }
            catch
            { }
        }
        //设置定时器对象执行的间隔，单位小时
        public void SetSendInterval(double Interval)
        {
            // Converts hours to milliseconds: 0.5 gives 0.5 × 3,600,000 = 1,800,000.
            period = Interval * 1000 * 60 * 60;
        }
        //设置定时器是否可用
        public void SetTimeEnabled(bool enabledState)
        {//定时器可用
            if (enabledState == true)
            {
                // The period serves as both first delay and repeat, so the first tick comes one
                // period after enabling. Convert.ToInt32 throws OverflowException above about 596
                // hours. With period 0 the callback runs once immediately and does not repeat.
                Time.Change(Convert.ToInt32(period), Convert.ToInt32(period));
            }
            else//定时器不可用													
                Time.Change(-1, -1);
        }
        /// <summary>
        /// 取得工作天数，
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        private int GetWorkDays(DateTime startTime, DateTime endTime)
        {
            // Counts Monday-to-Friday dates from startTime's date inclusive up to endTime's date
            // exclusive, and public holidays are not excluded. Starting on a Friday and ending the
            // next Tuesday checks Fri, Sat, Sun and Mon, giving 2. If endTime falls on or before
            // startTime's date, the loop never runs and 0 is returned.
            int workdays = 0;
            //总天数
            TimeSpan span = endTime.Date - startTime.Date;
            int spandays = span.Days;
            for (int i = 0; i < spandays; i++)
            {
                DateTime day = startTime.Date.AddDays(i);
                if (!(day.DayOfWeek == DayOfWeek.Sunday || day.DayOfWeek == DayOfWeek.Saturday))
                {
                    workdays++;
                }
            }

            return workdays;
        }
    }
}

using System;
using System.Data;
using DataAccess.Action.CommonInActDALTableAdapters;

namespace BusinessLogic.Action
{
    /// <summary>
    /// The work-around step (task type 3): stops at CurrState 2 wait for it; it may be edited later.
    /// </summary>
    public partial class RoundBLL
    {
        public struct roundInfo
        {
            public int roundID;
            public string roundContent;
            public string updaterID;
        }

        private RoundTableAdapter adapter = new RoundTableAdapter();

        /// <summary>The user's page state on the stop: 1 fill, 2 edit, 0 no work-around task there.</summary>
        public int GetTaskState(string lineStopID, string userID)
        {
            if (!new TaskListTableAdapter().HasTask(lineStopID, userID, (int)TaskType.Manufacture))
            {
                return 0;
            }
            if (adapter.GetRoundByLineStopID(lineStopID).Rows.Count > 0)
            {
                return 2;
            }
            return new CommActionBLL().GetCurrentState(lineStopID) == (int)CurrentDealFlag.Round ? 1 : 0;
        }

        /// <summary>The user's stops to fill (taskType 1: waiting for the work-around) or to edit (2: work-around recorded).</summary>
        public DataTable GetRoundTask(string userID, int taskType, string lineStopID)
        {
            string recorded = "EXISTS (SELECT 1 FROM L_Round r WHERE r.LineStopID = s.LineStopID)";
            return new StopInfoDetailTableAdapter().GetTaskStops(userID, (int)TaskType.Manufacture, lineStopID,
                taskType == 2 ? "s.IsClosed = FALSE AND " + recorded : "s.IsClosed = FALSE AND s.CurrState = 2 AND NOT " + recorded);
        }

        public DataTable GetRoundByLineStopID(string lineStopID)
        {
            return adapter.GetRoundByLineStopID(lineStopID);
        }

        public int InsertRound(string lineStopID, string roundContent, string updaterID)
        {
            return adapter.Insert(lineStopID, roundContent, updaterID);
        }

        /// <summary>Updates the work-around; throws "N:" when the text is unchanged.</summary>
        public int UpdateRound(int roundID, string roundContent, string updaterID)
        {
            int count = adapter.Update(roundID, roundContent, updaterID);
            if (count == 0)
            {
                throw new Exception("N:nothing changed");
            }
            return count;
        }

        public roundInfo GetContent(string lineStopID)
        {
            roundInfo info = new roundInfo();
            DataTable table = adapter.GetRoundByLineStopID(lineStopID);
            if (table.Rows.Count > 0)
            {
                info.roundID = (int)table.Rows[0]["RoundID"];
                info.roundContent = table.Rows[0]["RoundContent"] as string;
                info.updaterID = table.Rows[0]["UpdaterID"] as string;
            }
            return info;
        }

        /// <summary>The mail section of the stop's work-around.</summary>
        public string GetRoundEmailBody(string lineStopID)
        {
            roundInfo info = GetContent(lineStopID);
            if (info.roundContent == null)
            {
                return "";
            }
            return "Work Around (" + CommActionBLL.Html(info.updaterID) + "):<br/>" + CommActionBLL.Html(info.roundContent).Replace("\n", "<br/>")
                + "<br/>-------------------------------------------------------------<br/>";
        }
    }
}

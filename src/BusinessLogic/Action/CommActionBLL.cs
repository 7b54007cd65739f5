using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using BusinessLogic.UserManager;
using DataAccess.Action;
using DataAccess.Action.CommonInActDALTableAdapters;
using DataAccess.EffectTrack.EffectTrackDALTableAdapters;

namespace BusinessLogic.Action
{
    public partial class CommActionBLL
    {
        /// <summary>
        /// The step names of the task types 1..6 (TaskList.TaskType).
        /// </summary>
        private static readonly string[] StepNames = { "Detail Fill", "Team Build", "Work Around", "Reason Analysis", "Prevent Measure", "Effect Track" };

        private StopInfoDetailTableAdapter stopAdapter = new StopInfoDetailTableAdapter();
        private StopReasonTableAdapter reasonAdapter = new StopReasonTableAdapter();

        /// <summary>
        /// The user's pending tasks of one task type: the stops waiting at that type's step
        /// (CurrState = taskType - 1), one entry for new tasks and one for tasks to edit again.
        /// Detail fill is no one's task: it lists the stops waiting for details to every group
        /// holding the Detail Fill right.
        /// </summary>
        public List<TaskInfo> GetTask(string userID, int groupID, int taskType, string url)
        {
            List<TaskInfo> tasks = new List<TaskInfo>();
            string step = StepNames[taskType - 1];
            TaskListTableAdapter adapter = new TaskListTableAdapter();
            if (taskType == 1)
            {
                if (new UserGroupAuthManagerBLL().CheckHaveAuth(groupID, step))
                {
                    AddTask(tasks, step, url + "?state=1", adapter.GetStopCountByCurrState(0));
                }
                return tasks;
            }
            foreach (DataRow row in adapter.GetPendingTaskCount(userID, taskType, taskType - 1).Rows)
            {
                int state = (int)row["TaskState"];
                AddTask(tasks, state == 2 ? "Edit " + step : step, url + "?state=" + state, (int)(long)row["TaskCount"]);
            }
            return tasks;
        }

        private static void AddTask(List<TaskInfo> tasks, string caption, string url, int count)
        {
            if (count > 0)
            {
                tasks.Add(new TaskInfo { Caption = caption, TaskUrl = url, TaskCount = count });
            }
        }

        public CommonInActDAL.LStopInfoDetailDataTable GetStopDetailByID(string lineStopID)
        {
            return stopAdapter.GetStopDetailByID(lineStopID);
        }

        /// <summary>The stop's reasons (StopReasonID, StopReasonName, StopReasonTypeID, StopReasonMemo).</summary>
        public DataTable GetStopReasonByLineStopID(string lineStopID)
        {
            return reasonAdapter.GetStopReasonByLineStopID(lineStopID);
        }

        /// <summary>The stop's reasons, or null when it has none.</summary>
        public StopReason[] GetStopReasonNameAndIDByLID(string lineStopID)
        {
            DataTable table = reasonAdapter.GetStopReasonByLineStopID(lineStopID);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            StopReason[] reasons = new StopReason[table.Rows.Count];
            for (int i = 0; i < reasons.Length; i++)
            {
                reasons[i] = new StopReason { stopReasonID = (int)table.Rows[i]["StopReasonID"], stopReasonName = (string)table.Rows[i]["StopReasonName"] };
            }
            return reasons;
        }

        /// <summary>The kind and description of one of the stop's reasons (type 0 and no text when the stop lacks it).</summary>
        public StopReasonMemo GetStopReasonMemoByLS(string lineStopID, int stopReasonID)
        {
            StopReasonMemo memo = new StopReasonMemo();
            foreach (DataRow row in reasonAdapter.GetStopReasonByLineStopID(lineStopID).Rows)
            {
                if ((int)row["StopReasonID"] == stopReasonID)
                {
                    memo.type = (int)row["StopReasonTypeID"];
                    memo.memo = row["StopReasonMemo"] as string;
                }
            }
            return memo;
        }

        /// <summary>The suppliers named for a supplier reason of the stop, or null.</summary>
        public string[] GetSupplierID(string lineStopID, int stopReasonID)
        {
            DataTable table = reasonAdapter.GetSupplierID(lineStopID, stopReasonID);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            string[] ids = new string[table.Rows.Count];
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = (string)table.Rows[i]["SupplierID"];
            }
            return ids;
        }

        public int GetCurrentState(string lineStopID)
        {
            CommonInActDAL.LStopInfoDetailDataTable table = stopAdapter.GetStopDetailByID(lineStopID);
            return table.Count == 0 ? -1 : table[0].CurrState;
        }

        /// <summary>
        /// Whether a step page mails the next members: never for a closed or unknown stop; a fill or redo
        /// (taskState 1, 3) always, an edit (2) only once the stop has reached the step the mail is about
        /// (3 work-around ... 5 prevention, which the trackers receive).
        /// </summary>
        public bool CanSendEmail(string lineStopID, int step, int taskState)
        {
            CommonInActDAL.LStopInfoDetailDataTable table = stopAdapter.GetStopDetailByID(lineStopID);
            if (table.Count == 0 || table[0].IsClosed)
            {
                return false;
            }
            return taskState != 2 || table[0].CurrState >= step;
        }

        /// <summary>The sender address for a user's mails: the user's own.</summary>
        public string GetFromEmail(string userID)
        {
            DataAccess.UserManager.UserManagerDAL.UserInfoDataTable user = new UserInfoManagerBLL().GetUserByID(userID);
            return user.Count == 0 ? "" : user[0].Email ?? "";
        }

        /// <summary>The addresses of the members who act on what a step sends: step 4 the prevention members, 5 the trackers.</summary>
        public string GetEmailAddr(string lineStopID, int step)
        {
            return new TaskListTableAdapter().GetEmailByTaskType(lineStopID, step + 1);
        }

        public bool CheckRoundFinished(string lineStopID)
        {
            return new RoundTableAdapter().GetRoundByLineStopID(lineStopID).Rows.Count > 0;
        }

        /// <summary>The stop has passed the analysis step.</summary>
        public bool CheckAnalysisFinished(string lineStopID)
        {
            return GetCurrentState(lineStopID) > (int)CurrentDealFlag.Analysis;
        }

        /// <summary>The stop has passed the prevention step.</summary>
        public bool CheckPreventFinished(string lineStopID)
        {
            return GetCurrentState(lineStopID) > (int)CurrentDealFlag.Prevent;
        }

        /// <summary>Sets the tracking state (AnalysisFlag) of the latest analysis of each of the stop's reasons.</summary>
        public int ModifyAnalysisState(string lineStopID, int state)
        {
            return new AnalysisTableAdapter().SetState(lineStopID, state);
        }

        /// <summary>Sets the tracking state (PreventFlag) of the latest measure of each of the stop's reasons.</summary>
        public int ModifyPreventState(string lineStopID, int state)
        {
            return new PreventTableAdapter().SetState(lineStopID, state);
        }

        /// <summary>Why the last effect tracking of the stop did not pass ("" when none failed).</summary>
        public string GetUnPassContent(string lineStopID)
        {
            DataTable track = new TrackContentTableAdapter().GetLastUnPassed(lineStopID);
            return track.Rows.Count == 0 ? "" : track.Rows[0]["TrackContent"] as string;
        }

        /// <summary>The mail section of the stop's details and reasons.</summary>
        public string GetStopDetailEmailBody(string lineStopID, StopReasonDetail[] details)
        {
            StringBuilder body = new StringBuilder();
            CommonInActDAL.LStopInfoDetailDataTable table = stopAdapter.GetStopDetailByID(lineStopID);
            if (table.Count > 0)
            {
                DataRow row = table[0];
                body.Append("Line Stop Detail:<br/>LineStopID: " + Html(row["LineStopID"]) + "<br/>Line: " + Html(row["LineName"]) + "<br/>Product: "
                    + Html(row["ProductName"]) + "<br/>Stop Time: " + Html(row["LineStopTime"]) + "<br/>Break Down Time: " + Html(row["StopTime"]) + " min<br/>");
            }
            if (details != null)
            {
                foreach (StopReasonDetail detail in details)
                {
                    body.Append("Stop Reason: " + Html(detail.name) + "<br/>" + Html(detail.memo).Replace("\n", "<br/>") + "<br/>");
                }
            }
            return body.Append("-------------------------------------------------------------<br/>").ToString();
        }

        /// <summary>The mail section of the stop's failed effect trackings.</summary>
        public string GetTrackEmail(string lineStopID)
        {
            StringBuilder body = new StringBuilder();
            foreach (DataRow row in new TrackContentTableAdapter().GetByLineStopID(lineStopID).Rows)
            {
                if (!(bool)row["IsAgree"])
                {
                    body.Append("Effectiveness not passed (" + Html(row["TrackTime"]) + ", " + Html(row["UserName"]) + "): " + Html(row["TrackContent"]) + "<br/>");
                }
            }
            return body.Length == 0 ? "" : body.Append("-------------------------------------------------------------<br/>").ToString();
        }

        internal static string Html(object value)
        {
            return value == null || value == DBNull.Value ? "" : HttpUtility.HtmlEncode(value.ToString());
        }

        /// <summary>Sets how far the work on one stop reason of the stop has gone (0: not started).</summary>
        public void ModifyReasonDo(string lineStopID, int reasonDo, int stopReasonID)
        {
            new DataAccess.DetailFill.DetailFillDALTableAdapters.StopReasonTableAdapter().UpdateReasonDo(lineStopID, reasonDo, stopReasonID);
        }
    }
}

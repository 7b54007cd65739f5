using System;
using System.Data;
using DataAccess.DetailFill;
using DataAccess.DetailFill.DetailFillDALTableAdapters;

namespace BusinessLogic.DetailFill
{
    /// <summary>
    /// A line stop's details (DetailFill, BreakDownTimeManager), its state and its tasks.
    /// CurrState 0 detail fill ... 5 effect tracking, 6 finished.
    /// </summary>
    public partial class DetailFillBLL
    {
        /// <summary>The CurrState of a finished stop.</summary>
        public const int FinishedState = 6;

        private StopInfoDetailTableAdapter stops = new StopInfoDetailTableAdapter();
        private StopReasonTableAdapter reasons = new StopReasonTableAdapter();
        private TaskListTableAdapter tasks = new TaskListTableAdapter();

        /// <summary>
        /// DetailFill's list for an action: "add" the open stops waiting for details, "modify" the
        /// open stops filled in and not finished, "close" the open stops not finished, "reserve"
        /// (resume) the closed stops. groupID, currState and userID do not narrow it.
        /// </summary>
        public DetailFillDAL.StopInfoDetailReportDataTable GetDetailTaskList(string actionType, int groupID, bool isClosed, int currState, string userID)
        {
            return GetDetailTaskListByID(actionType, groupID, isClosed, currState, userID, null);
        }

        /// <summary>The same list, of the stops whose ID contains lineStopID.</summary>
        public DetailFillDAL.StopInfoDetailReportDataTable GetDetailTaskListByID(string actionType, int groupID, bool isClosed, int currState, string userID, string lineStopID)
        {
            switch (actionType)
            {
                case "add":
                    return stops.GetReportList(false, 0, 0, lineStopID);
                case "modify":
                    return stops.GetReportList(false, 1, FinishedState - 1, lineStopID);
                case "reserve":
                    return stops.GetReportList(true, 0, FinishedState, lineStopID);
                default:
                    return stops.GetReportList(isClosed, 0, FinishedState - 1, lineStopID);
            }
        }

        /// <summary>BreakDownTimeManager's list: the stops of the last recentlyDay days (null: all).</summary>
        public DetailFillDAL.StopInfoDetailReportDataTable GetRecentReports(int? recentlyDay, string sort)
        {
            return stops.GetRecentReports(recentlyDay, sort != "ASC");
        }

        public DetailFillDAL.StopInfoDetailReportDataTable GetReportByLineStopID(string lineStopID)
        {
            return stops.GetReportByLineStopID(lineStopID);
        }

        public DataTable GetIsClosedOrCurrStateList(string lineStopID)
        {
            return stops.GetIsClosedOrCurrStateList(lineStopID);
        }

        public bool IsClosed(string lineStopID)
        {
            return (bool)stops.GetIsClosedOrCurrStateList(lineStopID).Rows[0]["IsClosed"];
        }

        public int GetCurrentState(string lineStopID)
        {
            return (int)stops.GetIsClosedOrCurrStateList(lineStopID).Rows[0]["CurrState"];
        }

        /// <summary>True once the stop has passed its last step (finished).</summary>
        public bool IsCurrStateOver(string lineStopID)
        {
            return GetCurrentState(lineStopID) >= FinishedState;
        }

        public void UpdateIsClosed(bool isClosed, string lineStopID)
        {
            stops.UpdateIsClosed(isClosed, lineStopID);
        }

        public void UpdateUpdater(string lineStopID, string userID)
        {
            stops.UpdateUpdater(lineStopID, userID);
        }

        public void UpdateStopTimeDeptIDUpdater(string stopTime, string deptID, string updater, string lineStopID)
        {
            stops.UpdateStopTimeDeptIDUpdater(int.Parse(stopTime), int.Parse(deptID), updater, lineStopID);
        }

        public void UpdateBreakDownTime(string stopTime, string lineStopID)
        {
            stops.UpdateBreakDownTime(string.IsNullOrEmpty(stopTime) ? (int?)null : int.Parse(stopTime), lineStopID);
        }

        /// <summary>Moves the stop to its next step.</summary>
        public void ChangeCurrStateByLineStopID(string lineStopID)
        {
            stops.IncreaseCurrState(lineStopID);
        }

        public void ChangeCurrStateByLineStopID(int currState, string lineStopID)
        {
            stops.UpdateCurrState(currState, lineStopID);
        }

        public DataTable GetDeptList()
        {
            return new DeptTableAdapter().GetDeptList();
        }

        public DataTable GetStopReasonList()
        {
            return reasons.GetStopReasonList();
        }

        public DataTable GetStopReasonTypeByStopReasonID(int stopReasonID)
        {
            return reasons.GetStopReasonTypeByStopReasonID(stopReasonID);
        }

        /// <summary>The stop reasons of a stop: StopReasonID, StopReasonName, StopReasonTypeID, StopReasonMemo, ReasonDo.</summary>
        public DataTable GetStopReasonMemoByLineStopID(string lineStopID)
        {
            return reasons.GetStopReasonMemoByLineStopID(lineStopID);
        }

        public void InsertMemoStopReason(string lineStopID, int stopReasonID, string memo)
        {
            reasons.InsertMemoStopReason(lineStopID, stopReasonID, memo);
        }

        public void UpdateStopReasonMemo(string memo, int stopReasonID, string lineStopID)
        {
            reasons.UpdateStopReasonMemo(memo, stopReasonID, lineStopID);
        }

        public void DeleteMemoStopReason(string lineStopID)
        {
            reasons.DeleteMemoStopReason(lineStopID);
        }

        public DataTable GetStopReasonSupplierByLineStopID(string lineStopID)
        {
            return reasons.GetStopReasonSupplierByLineStopID(lineStopID ?? "");
        }

        public bool IsTheSupplierUsed(string supplierID)
        {
            return reasons.IsTheSupplierUsed(supplierID);
        }

        public void InsertSupplierStopReason(string lineStopID, int stopReasonID, string supplierID)
        {
            reasons.InsertSupplierStopReason(lineStopID, stopReasonID, supplierID);
        }

        public void DeleteSupplierStopReason(string lineStopID)
        {
            reasons.DeleteSupplierStopReason(lineStopID);
        }

        /// <summary>The tasks of a stop: LineStopID, UserID, TaskType, TaskState.</summary>
        public DataTable GetTaskListByLineStopID(string lineStopID)
        {
            return tasks.GetTaskListByLineStopID(lineStopID);
        }

        public DataTable GetTaskListByLIDTaskType(string lineStopID, int taskType)
        {
            return tasks.GetTaskListByLIDTaskType(lineStopID, taskType);
        }

        public void InsertTaskList(string lineStopID, string userID, int taskType)
        {
            tasks.InsertTaskList(lineStopID, userID, taskType);
        }

        public void DeleteTaskList(string lineStopID, int taskType)
        {
            tasks.DeleteTaskList(lineStopID, taskType);
        }

        /// <summary>The UserID of the stop's team leader (its task of type 2), or "".</summary>
        public string GetTeamLeaderID(string lineStopID)
        {
            DataTable leader = tasks.GetTaskListByLIDTaskType(lineStopID, 2);
            return leader.Rows.Count > 0 ? leader.Rows[0]["UserID"].ToString() : "";
        }
    }
}

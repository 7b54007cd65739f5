using System;
using System.Collections.Generic;
using System.Data;
using DataAccess.Action.CommonInActDALTableAdapters;

namespace BusinessLogic.Action
{
    /// <summary>
    /// The correction and prevention step (task type 5): each open analysis of a stop at CurrState 4
    /// gets a measure filed under exactly Muilt prevention categories, with a finish sign-off; the stop
    /// moves on to effect tracking when every measure is signed off (PreventComm).
    /// </summary>
    public partial class PreventBLL
    {
        public struct preventInfo
        {
            public int preventID;
            public string preventContent;
            public string updater;
        }

        private static readonly string WaitingSql = "s.IsClosed = FALSE AND s.CurrState = 4 AND EXISTS (SELECT 1 FROM L_Analysis a WHERE a.LineStopID = s.LineStopID AND a.State = 0"
            + " AND " + StepRecordTableAdapter.Recorded("a", false) + " AND NOT EXISTS (SELECT 1 FROM L_Prevent p WHERE p.AnalysisID = a.AnalysisID AND "
            + StepRecordTableAdapter.Recorded("p", true) + "))";
        private const string TrackedSql = "EXISTS (SELECT 1 FROM L_Prevent p WHERE p.LineStopID = s.LineStopID AND p.State <> 0)";
        private static readonly string OpenSql = "s.IsClosed = FALSE AND EXISTS (SELECT 1 FROM L_Prevent p WHERE p.LineStopID = s.LineStopID AND p.State = 0 AND "
            + StepRecordTableAdapter.Recorded("p", true) + ")";

        private PreventTableAdapter adapter = new PreventTableAdapter();
        private StepTypeTableAdapter types = new StepTypeTableAdapter(true);

        /// <summary>The user's page state on the stop: 1 fill, 3 redo (tracked measures exist), 2 edit, 0 no prevention task there.</summary>
        public int GetTaskState(string lineStopID, string userID)
        {
            if (!new TaskListTableAdapter().HasTask(lineStopID, userID, (int)TaskType.Prevent))
            {
                return 0;
            }
            if (new CommActionBLL().GetCurrentState(lineStopID) == (int)CurrentDealFlag.Prevent && adapter.CountReasonsWithoutPrevent(lineStopID) > 0)
            {
                return adapter.CountByState(lineStopID, (int)PreventFlag.Pass) + adapter.CountByState(lineStopID, (int)PreventFlag.Return) > 0 ? 3 : 1;
            }
            return adapter.GetOpen(lineStopID, null).Rows.Count > 0 ? 2 : 0;
        }

        /// <summary>The user's stops to fill (taskType 1), to edit (2) or to redo (3).</summary>
        public DataTable GetPreventTask(string userID, int taskType, string lineStopID)
        {
            string condition = taskType == 2 ? OpenSql : taskType == 3 ? WaitingSql + " AND " + TrackedSql : WaitingSql;
            return new StopInfoDetailTableAdapter().GetTaskStops(userID, (int)TaskType.Prevent, lineStopID, condition);
        }

        /// <summary>The measure of an analysis (the form's record).</summary>
        public DataTable GetPreventByAnalysisID(int analysisID)
        {
            return adapter.GetByID(adapter.GetPreventIDByAnalysisID(analysisID, true));
        }

        public int InsertPrevent(int analysisID, int historyVersion, string preventContent, string updaterID)
        {
            return adapter.Insert(analysisID, historyVersion, preventContent, updaterID);
        }

        /// <summary>Updates the measure; throws "N:" when the text is unchanged.</summary>
        public int UpdatePrevent(int preventID, string preventContent, string updaterID)
        {
            int count = adapter.Update(preventID, preventContent, updaterID);
            if (count == 0)
            {
                throw new Exception("N:nothing changed");
            }
            return count;
        }

        /// <summary>The ID of the analysis's newest measure (the one just saved), 0 when none.</summary>
        public int GetPreventID(int analysisID)
        {
            return adapter.GetPreventIDByAnalysisID(analysisID, false);
        }

        /// <summary>The analysis's recorded measure ID as text, null when it has none.</summary>
        public string SCheckPreventFinished(int analysisID)
        {
            int id = adapter.GetPreventIDByAnalysisID(analysisID, true);
            return id == 0 ? null : id.ToString();
        }

        public int GetMaxVerByLS(string lineStopID, int stopReasonID)
        {
            return adapter.GetMaxVersion(lineStopID, stopReasonID);
        }

        /// <summary>The last tracked measure of the reason, which a redo starts from.</summary>
        public preventInfo GetRedoInfo(string lineStopID, int stopReasonID)
        {
            preventInfo info = new preventInfo();
            DataTable table = adapter.GetLastTracked(lineStopID, stopReasonID);
            if (table.Rows.Count > 0)
            {
                info.preventID = (int)table.Rows[0]["PreventID"];
                info.preventContent = table.Rows[0]["PreventContent"] as string;
                info.updater = table.Rows[0]["UpdaterID"] as string;
            }
            return info;
        }

        /// <summary>Every reason of the stop has an open analysis with a measure.</summary>
        public bool BCheckPreventFinished(string lineStopID)
        {
            return adapter.CountReasonsWithoutPrevent(lineStopID) == 0;
        }

        /// <summary>Every reason has its measure and every measure is signed off as finished.</summary>
        public bool CheckAllFinished(string lineStopID)
        {
            return BCheckPreventFinished(lineStopID) && adapter.CountUnfinished(lineStopID) == 0;
        }

        public void ModifyPreTypeInfoHit(int typeID)
        {
            types.AddHit(typeID);
        }

        /// <summary>Every category belongs to the stop reason or is general.</summary>
        public bool CheckPreTypeCanIns(List<int> typeIDs, int stopReasonID)
        {
            return types.CountOfReason(typeIDs, stopReasonID) == typeIDs.Count;
        }

        /// <summary>Every category to remove is one the measure uses.</summary>
        public bool CheckPreTypeCanUpdate(List<int> typeIDs, int preventID)
        {
            return types.CountLinked(typeIDs, preventID) == typeIDs.Count;
        }

        public void InsertPreTypeByID(int preventID, List<int> typeIDs)
        {
            types.Insert(preventID, typeIDs);
        }

        public void DeletePreTypeByID(int preventID, List<int> typeIDs)
        {
            types.Delete(preventID, typeIDs);
        }

        /// <summary>The categories of the stop reason (-1: general) that the measure (-1: none) does not use, or null.</summary>
        public TypeInfo[] GetPreTypeInfoNotUsed(int stopReasonID, int preventID)
        {
            return AnalysisBLL.ToTypeInfo(types.GetNotUsed(stopReasonID, preventID), false);
        }

        public TypeInfo[] GetPreTypeInfoUsed(int preventID)
        {
            return AnalysisBLL.ToTypeInfo(types.GetUsed(preventID), true);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DataAccess.Action.CommonInActDALTableAdapters;

namespace BusinessLogic.Action
{
    /// <summary>
    /// The analysis step (task type 4): each reason of a stop at CurrState 3 gets an open analysis
    /// (State 0) filed under exactly Muilt analysis categories; a failed effect tracking sends the stop
    /// back here to redo them as new versions.
    /// </summary>
    public partial class AnalysisBLL
    {
        public struct analysisInfo
        {
            public int analysisID;
            public string analysisContent;
            public string updaterID;
        }

        private static readonly string WaitingSql = "s.IsClosed = FALSE AND s.CurrState = 3 AND EXISTS (SELECT 1 FROM L_StopReasonMemo m WHERE m.LineStopID = s.LineStopID"
            + " AND NOT EXISTS (SELECT 1 FROM L_Analysis a WHERE a.LineStopID = m.LineStopID AND a.StopReasonID = m.StopReasonID AND a.State = 0 AND "
            + StepRecordTableAdapter.Recorded("a", false) + "))";
        private const string TrackedSql = "EXISTS (SELECT 1 FROM L_Analysis a WHERE a.LineStopID = s.LineStopID AND a.State <> 0)";
        private static readonly string OpenSql = "s.IsClosed = FALSE AND EXISTS (SELECT 1 FROM L_Analysis a WHERE a.LineStopID = s.LineStopID AND a.State = 0 AND "
            + StepRecordTableAdapter.Recorded("a", false) + ")";

        private AnalysisTableAdapter adapter = new AnalysisTableAdapter();
        private StepTypeTableAdapter types = new StepTypeTableAdapter(false);

        /// <summary>The user's page state on the stop: 1 fill, 3 redo (tracked analyses exist), 2 edit, 0 no analysis task there.</summary>
        public int GetTaskState(string lineStopID, string userID)
        {
            if (!new TaskListTableAdapter().HasTask(lineStopID, userID, (int)TaskType.Analysis))
            {
                return 0;
            }
            if (new CommActionBLL().GetCurrentState(lineStopID) == (int)CurrentDealFlag.Analysis && adapter.CountReasonsWithoutOpen(lineStopID) > 0)
            {
                return GetAnalysis(lineStopID, (int)AnalysisFlag.Pass) + GetAnalysis(lineStopID, (int)AnalysisFlag.Return) > 0 ? 3 : 1;
            }
            return adapter.GetOpen(lineStopID, null).Rows.Count > 0 ? 2 : 0;
        }

        /// <summary>The user's stops to fill (taskType 1), to edit (2) or to redo (3).</summary>
        public DataTable GetAnalysisTask(string userID, int taskType, string lineStopID)
        {
            string condition = taskType == 2 ? OpenSql : taskType == 3 ? WaitingSql + " AND " + TrackedSql : WaitingSql;
            return new StopInfoDetailTableAdapter().GetTaskStops(userID, (int)TaskType.Analysis, lineStopID, condition);
        }

        /// <summary>The open analysis of a stop reason (the form's record).</summary>
        public DataTable GetAnalysisByLS(string lineStopID, int stopReasonID, int taskType)
        {
            return adapter.GetOpen(lineStopID, stopReasonID);
        }

        public int InsertAnalysis(string lineStopID, int stopReasonID, string analysisContent, string updaterID)
        {
            return adapter.Insert(lineStopID, stopReasonID, analysisContent, updaterID);
        }

        /// <summary>Updates the analysis; throws "N:" when the text is unchanged.</summary>
        public int UpdateAnalysis(int analysisID, string analysisContent, string updaterID)
        {
            int count = adapter.Update(analysisID, analysisContent, updaterID);
            if (count == 0)
            {
                throw new Exception("N:nothing changed");
            }
            return count;
        }

        /// <summary>The last tracked analysis of the reason, which a redo starts from.</summary>
        public analysisInfo GetRedoInfo(string lineStopID, int stopReasonID)
        {
            analysisInfo info = new analysisInfo();
            DataTable table = adapter.GetLastTracked(lineStopID, stopReasonID);
            if (table.Rows.Count > 0)
            {
                info.analysisID = (int)table.Rows[0]["AnalysisID"];
                info.analysisContent = table.Rows[0]["AnalysisContent"] as string;
                info.updaterID = table.Rows[0]["UpdaterID"] as string;
            }
            return info;
        }

        /// <summary>The ID of the reason's newest open analysis (the one just saved), 0 when none.</summary>
        public int GetAnalysisID(string lineStopID, int stopReasonID, int state)
        {
            return adapter.GetNewestOpenID(lineStopID, stopReasonID);
        }

        /// <summary>The ID of the reason's open recorded analysis as text, null when it has none.</summary>
        public string SCheckAnalysisFinished(string lineStopID, int stopReasonID)
        {
            DataTable table = adapter.GetOpen(lineStopID, stopReasonID);
            return table.Rows.Count == 0 ? null : table.Rows[0]["AnalysisID"].ToString();
        }

        /// <summary>Every reason of the stop has an open analysis.</summary>
        public bool BCheckAnalysisFinished(string lineStopID)
        {
            return adapter.CountReasonsWithoutOpen(lineStopID) == 0;
        }

        /// <summary>How many of the stop's analyses are in the state (AnalysisFlag).</summary>
        public int GetAnalysis(string lineStopID, int state)
        {
            return adapter.CountByState(lineStopID, state);
        }

        public void ModifyAnTypeInfoHit(int typeID)
        {
            types.AddHit(typeID);
        }

        /// <summary>Every category belongs to the stop reason or is general.</summary>
        public bool ChcekTypeCanIns(List<int> typeIDs, int stopReasonID)
        {
            return types.CountOfReason(typeIDs, stopReasonID) == typeIDs.Count;
        }

        /// <summary>Every category to remove is one the analysis uses.</summary>
        public bool CheckTypeCanUpdate(List<int> typeIDs, int analysisID)
        {
            return types.CountLinked(typeIDs, analysisID) == typeIDs.Count;
        }

        public void InsertAnTypeByID(int analysisID, List<int> typeIDs)
        {
            types.Insert(analysisID, typeIDs);
        }

        public void DeleteAnTypeByID(int analysisID, List<int> typeIDs)
        {
            types.Delete(analysisID, typeIDs);
        }

        /// <summary>The categories of the stop reason (-1: general) that the analysis (-1: none) does not use, or null.</summary>
        public TypeInfo[] GetAnTypeInfoNotUsed(int stopReasonID, int analysisID)
        {
            return ToTypeInfo(types.GetNotUsed(stopReasonID, analysisID), false);
        }

        public TypeInfo[] GetAnTypeInfoUsed(int analysisID)
        {
            return ToTypeInfo(types.GetUsed(analysisID), true);
        }

        internal static TypeInfo[] ToTypeInfo(DataTable table, bool state)
        {
            if (table.Rows.Count == 0)
            {
                return null;
            }
            TypeInfo[] infos = new TypeInfo[table.Rows.Count];
            for (int i = 0; i < infos.Length; i++)
            {
                infos[i] = new TypeInfo { typeID = (int)table.Rows[i]["TypeID"], typeName = (string)table.Rows[i]["TypeName"], state = state };
            }
            return infos;
        }

        /// <summary>The mail section of the stop's open analyses with their categories; with n = 2 also their measures.</summary>
        public string GetAnEmail(string lineStopID, int n)
        {
            StringBuilder body = new StringBuilder();
            PreventTableAdapter prevents = new PreventTableAdapter();
            StepTypeTableAdapter preventTypes = new StepTypeTableAdapter(true);
            foreach (DataRow row in adapter.GetOpen(lineStopID, null).Rows)
            {
                body.Append("Analysis (" + CommActionBLL.Html(row["UserName"]) + "): " + Names(types.GetUsed((int)row["AnalysisID"])) + "<br/>"
                    + CommActionBLL.Html(row["AnalysisContent"]).Replace("\n", "<br/>") + "<br/>");
                int preventID = prevents.GetPreventIDByAnalysisID((int)row["AnalysisID"], true);
                if (n == 2 && preventID != 0)
                {
                    DataRow prevent = prevents.GetByID(preventID).Rows[0];
                    body.Append("Correction and Prevention (" + CommActionBLL.Html(prevent["UserName"]) + "): " + Names(preventTypes.GetUsed(preventID)) + "<br/>"
                        + CommActionBLL.Html(prevent["PreventContent"]).Replace("\n", "<br/>") + "<br/>");
                }
            }
            return body.Length == 0 ? "" : body.Append("-------------------------------------------------------------<br/>").ToString();
        }

        internal static string Names(DataTable types)
        {
            List<string> names = new List<string>();
            foreach (DataRow row in types.Rows)
            {
                names.Add(CommActionBLL.Html(row["TypeName"]));
            }
            return string.Join(", ", names.ToArray());
        }
    }
}

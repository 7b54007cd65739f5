using System.Collections;
using System.Data;
using BusinessLogic.DetailFill;
using DataAccess.DetailFill;
using DataAccess.DetailFill.DetailFillDALTableAdapters;
using DataAccess.TeamBuild.TeamBuildDALTableAdapters;

namespace BusinessLogic.TeamBuild
{
    /// <summary>
    /// A line stop's team: its members' tasks of types 3 work-around, 4 analysis, 5 prevention
    /// and 6 effect tracking, built by the team leader (task type 2).
    /// </summary>
    public partial class TeamBuildBLL
    {
        private TeamTableAdapter adapter = new TeamTableAdapter();

        /// <summary>
        /// Stores each member "NN,UserID" as a task of type NN.
        /// </summary>
        public static void BuildTeam(string lineStopID, ArrayList members)
        {
            TaskListTableAdapter tasks = new TaskListTableAdapter();
            foreach (object member in members)
            {
                string[] parts = member.ToString().Split(',');
                tasks.InsertTaskList(lineStopID, parts[1].Trim(), int.Parse(parts[0]));
            }
        }

        public void UpdateTeamLeaderByLineStopID(string userID, string lineStopID)
        {
            new StopInfoDetailTableAdapter().UpdateTeamLeader(userID, lineStopID);
        }

        /// <summary>
        /// The user's stops as team leader: "add" those waiting for their team (CurrState 1),
        /// "modify" those with a team and not finished.
        /// </summary>
        public DetailFillDAL.StopInfoDetailReportDataTable GetTeamList(string actionType, string userID)
        {
            return GetTeamListByID(actionType, userID, null);
        }

        public DetailFillDAL.StopInfoDetailReportDataTable GetTeamListByID(string actionType, string userID, string lineStopID)
        {
            if (actionType == "modify")
            {
                return adapter.GetTeamList(userID, 2, DetailFillBLL.FinishedState - 1, lineStopID);
            }
            return adapter.GetTeamList(userID, 1, 1, lineStopID);
        }

        public DataTable GetActionList()
        {
            return adapter.GetActionList();
        }

        public DataTable GetActionUser(string lineStopID)
        {
            return adapter.GetActionUser(lineStopID ?? "");
        }
    }
}

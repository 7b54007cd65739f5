using System.Collections.Generic;
using System.Data;
using BusinessLogic.UserManager;
using DataAccess.Action.CommonInActDALTableAdapters;

namespace BusinessLogic.Action
{
    public partial class CommActionBLL
    {
        /// <summary>
        /// The step names of the task types 1..6 (TaskList.TaskType).
        /// </summary>
        private static readonly string[] StepNames = { "Detail Fill", "Team Build", "Work Around", "Reason Analysis", "Prevent Measure", "Effect Track" };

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
    }
}

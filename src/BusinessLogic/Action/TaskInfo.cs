namespace BusinessLogic.Action
{
    /// <summary>
    /// One entry of the home page's task list.
    /// </summary>
    public class TaskInfo
    {
        public string Caption { get; set; }
        public string TaskUrl { get; set; }
        public int TaskCount { get; set; }
    }
}

using System.Collections.Generic;

namespace LS.Action
{
    /// <summary>
    /// The step pages in task-type order: type i + 1 is handled by page i.
    /// </summary>
    public class TaskList
    {
        public List<string> GetUrl()
        {
            return new List<string>
            {
                "~/DetailFill/DetailFill.aspx",
                "~/TeamBuild/TeamBuild.aspx",
                "~/Action/Round.aspx",
                "~/Action/Analysis.aspx",
                "~/Action/Prevent.aspx",
                "~/EffectTrack/EffectTrack.aspx"
            };
        }
    }
}

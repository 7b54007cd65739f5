using System;
using System.Threading;

namespace BusinessLogic.AutoReadFile
{
    /// <summary>
    /// Reads the production line's stop files from path every outinterval minutes.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// The running imports, kept so their timers live as long as the application.
        /// </summary>
        private static readonly System.Collections.Generic.List<Setting> Running = new System.Collections.Generic.List<Setting>();

        private Timer timer;

        public double outinterval;
        public string path;
        public string type;

        public void StartTime()
        {
            long period = (long)(outinterval * 60 * 1000);
            timer = new Timer(Read, null, period, period);
            lock (Running)
            {
                Running.Add(this);
            }
        }

        private void Read(object state)
        {
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Transactions;
using LS.AutoReadFile;
using LS.AutoReadFile.SourcefileTableAdapters;

namespace BusinessLogic.AutoReadFile
{
    /// <summary>
    /// Reads the production line's stop files from path every outinterval minutes.
    /// A file is a *.txt file of lines "LineName,ProductName,LineStopTime,LineStartTime"
    /// (times as yyyy-MM-dd HH:mm[:ss]). Each line becomes a line stop at CurrState 0, or an
    /// exception record when its line or product is not in the master data or it cannot be read.
    /// A file read is moved into the "Read" folder under path.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// The running imports, kept so their timers live as long as the application.
        /// </summary>
        private static readonly System.Collections.Generic.List<Setting> Running = new System.Collections.Generic.List<Setting>();

        private Timer timer;

        private readonly object reading = new object();

        public double outinterval;
        public string path;
        public string type;

        public void StartTime()
        {
            long period = (long)(outinterval * 60 * 1000);
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            timer = new Timer(Read, null, period, period);
            lock (Running)
            {
                Running.Add(this);
            }
        }

        /// <summary>
        /// Runs on a timer thread: no HttpContext, and nothing may escape.
        /// </summary>
        private void Read(object state)
        {
            // A tick that comes while the last one is still reading is skipped.
            if (!Monitor.TryEnter(reading))
            {
                return;
            }
            try
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
                if (!Directory.Exists(folder))
                {
                    return;
                }
                string[] files = Directory.GetFiles(folder, "*.txt");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    try
                    {
                        ReadFile(file);
                    }
                    catch (Exception ex)
                    {
                        // The file stays where it is and is read again at the next tick.
                        Console.Error.WriteLine("Import of " + file + " failed: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Import failed: " + ex.Message);
            }
            finally
            {
                Monitor.Exit(reading);
            }
        }

        private static void ReadFile(string file)
        {
            L_StopInfoDetailTableAdapter stops = new L_StopInfoDetailTableAdapter();
            L_ExceptionRecordTableAdapter exceptions = new L_ExceptionRecordTableAdapter();
            string name = Path.GetFileName(file);
            using (TransactionScope scope = new TransactionScope())
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length == 0)
                    {
                        continue;
                    }
                    string[] fields = line.Split(',');
                    string lineName = fields[0].Trim();
                    string productName = fields.Length > 1 ? fields[1].Trim() : null;
                    DateTime? stopTime = fields.Length > 2 ? ParseTime(fields[2]) : null;
                    DateTime? startTime = fields.Length > 3 ? ParseTime(fields[3]) : null;
                    object lineID = stops.GetLineIDByName(lineName);
                    object productID = productName == null ? null : stops.GetProductIDByName(productName);
                    if (fields.Length != 4 || stopTime == null || startTime == null || lineID == null || productID == null)
                    {
                        exceptions.Insert(lineName, productName, stopTime, startTime, name);
                    }
                    else
                    {
                        int roundTime = (int)(startTime.Value - stopTime.Value).TotalMinutes;
                        stops.Insert(new ReturnMaxID().returnLSID(), (int)lineID, (int)productID, stopTime.Value, startTime.Value, roundTime);
                    }
                }
                scope.Complete();
            }
            string done = Path.Combine(Path.GetDirectoryName(file), "Read");
            Directory.CreateDirectory(done);
            File.Move(file, Path.Combine(done, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + name));
        }

        private static DateTime? ParseTime(string text)
        {
            DateTime time;
            return DateTime.TryParse(text.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }
    }
}

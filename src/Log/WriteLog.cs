using System;
using System.IO;

namespace TestCEF.Log
{
    /// <summary>
    /// Appends time-stamped lines to a log file, one a day, in the Log folder beside the program.
    /// </summary>
    public static class WriteLog
    {
        private static readonly object logLock = new object();

        public static void WriteLog2(string strLog)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            lock (logLock)
            {
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + strLog + Environment.NewLine);
            }
        }
    }
}

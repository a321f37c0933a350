/*
 * Static logging front end: one shared Printer holds the log path, an append flag, the last known
 * size and a lock object, and raises the status and clear callbacks.
 */

namespace NorbeRo.Utils
{
    public class Logger
    {
        public delegate void StatusHandler(string msg);
        public delegate void ClearHandler();
        public static ClearHandler OnClearEvent { get; set; }
        public static StatusHandler OnStatusEvent { get; set; }
        private static readonly Printer _printer;
        private const int FILE_LIMIT = 256000;

        protected class Printer
        {
            internal StatusHandler OnStatusEvent;
            internal ClearHandler OnClearEvent;
            private bool _shouldAppend;
            private long _lastSize;
            private readonly object _locker;
            private string _path;
        }

        public const string DATE_TIME_PATTERN = "dd-MM-yyyy HH:mm:ss.fff";
        /// <summary>
        /// Brackets are not format specifiers, so they print as written, as in [14:07:09].
        /// </summary>
        public const string SIMPLE_TIME_PATTERN = "[HH:mm:ss]";
    }
}

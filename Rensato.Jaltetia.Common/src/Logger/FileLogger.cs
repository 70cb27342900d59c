using System;
using System.IO;

namespace Rensato.Jaltetia.Common.Logger
{
    /// <summary>
    /// Writes timestamped lines to the console and appends them to a log file. One lock orders the
    /// lines of all threads.
    /// </summary>
    public class FileLogger : ILogger
    {
        private readonly object _lock = new object();
        private readonly string _filePath;

        public FileLogger(string filePath)
        {
            _filePath = filePath;
        }

        public void Debug(string message) => Write("DEBUG", message);

        public void Debug(string format, object arg) => Write("DEBUG", string.Format(format, arg));

        public void Info(string message) => Write("INFO", message);

        public void Error(string message) => Write("ERROR", message);

        public void Fatal(string message) => Write("FATAL", message);

        private void Write(string level, string message)
        {
            string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}";
            lock (_lock)
            {
                Console.WriteLine(line);
                File.AppendAllText(_filePath, line + Environment.NewLine);
            }
        }
    }
}

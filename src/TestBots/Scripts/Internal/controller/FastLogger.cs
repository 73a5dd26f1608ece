/*
 * Appends tab-separated lines: UTC time to the millisecond, level, account, token, place prefixed
 * with P, action, a number and free text. The file goes in PathResult, or in the settings folder
 * when that is null, and is opened for appending.
 */
using System;
using System.IO;

namespace SolreTec.TestBots
{
    // One line per bot action in a file of the run's result folder; null takes the default file.
    public class FastLogger
    {
        private readonly StreamWriter _writer;
        private readonly object _lock = new object();

        public FastLogger(string fileName)
        {
            var path = Path.Combine(TestCfg.PathResult ?? TestCfg.Path, fileName ?? "bots.log");
            // AutoFlush writes each line out as soon as it is logged.
            _writer = new StreamWriter(path, true) { AutoFlush = true };
        }

        public void Info(int accountId, string token, int place, string action, long value, string data = "")
        {
            Write(LogLevel.Info, accountId, token, place, action, value, data);
        }

        public void Error(int accountId, string token, int place, string action, int code, string data)
        {
            // The error code goes into the same number column that Info uses for its value.
            Write(LogLevel.Error, accountId, token, place, action, code, data);
        }

        private void Write(LogLevel level, int accountId, string token, int place, string action, long value, string data)
        {
            var line = $"{DateTime.UtcNow:yyyy-MM-dd HH:mm:ss.fff}\t{level}\t{accountId}\t{token}\tP{place}\t{action}\t{value}\t{data}";

            // The lock stops lines from concurrent callers from mixing inside the shared writer.
            lock (_lock)
            {
                _writer.WriteLine(line);
            }
        }
    }
}

// Stand-in for the maker's Lib.Log: the client's log, written by NLog to daily files in NLogSavePath.
using System;
using System.IO;
using System.Text;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Lib.Log
{
    public static class Log
    {
        private static readonly Logger Logger = LogManager.GetLogger("Log");

        /// <summary>
        /// The folder the log files go to; takes effect on Init or ReConfig.
        /// </summary>
        public static string NLogSavePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        public static void Init()
        {
            ReConfig();
        }

        public static void ReConfig()
        {
            var file = new FileTarget("file")
            {
                FileName = Path.Combine(NLogSavePath, "${shortdate}.log"),
                Layout = "${longdate} ${level:uppercase=true} ${logger} ${message}${onexception:${newline}${exception:format=tostring}}",
                Encoding = Encoding.UTF8,
            };
            var config = new LoggingConfiguration();
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, file);
            LogManager.Configuration = config;
        }

        public static void Debug(string message)
        {
            Write(Logger, LogLevel.Debug, message, null);
        }

        /// <summary>
        /// Writes the message; a detail that is an exception is written with its stack, any other detail after the message.
        /// </summary>
        public static void Info(string message, object detail = null)
        {
            Write(Logger, LogLevel.Info, message, detail);
        }

        public static void Error(string message, Exception exception = null)
        {
            Write(Logger, LogLevel.Error, message, exception);
        }

        public static void Error(Exception exception)
        {
            Write(Logger, LogLevel.Error, exception.Message, exception);
        }

        internal static void Write(Logger logger, LogLevel level, string message, object detail)
        {
            var exception = detail as Exception;
            var text = detail == null || exception != null ? message : message + " " + detail;
            logger.Log(new LogEventInfo(level, logger.Name, text) { Exception = exception });
        }
    }

    /// <summary>
    /// A named log (the name is written on each line).
    /// </summary>
    public class LogWrapper
    {
        private readonly Logger _logger;

        public LogWrapper(string name)
        {
            _logger = LogManager.GetLogger(name);
        }

        public void Info(string message)
        {
            Log.Write(_logger, LogLevel.Info, message, null);
        }

        public void Error(string message, Exception exception)
        {
            Log.Write(_logger, LogLevel.Error, message, exception);
        }
    }
}

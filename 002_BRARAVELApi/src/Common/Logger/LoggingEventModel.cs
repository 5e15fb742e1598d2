/*
 * Flattens a log4net LoggingEvent or an NLog LogEventInfo into six display strings for the log
 * views, with timestamps formatted to millisecond precision.
 */
using log4net.Core;
using NLog;
using System.Threading;

namespace BRARAVEL.Api.Common.Logger
{
    public class LoggingEventModel
    {
        public string Logger { get; set; }
        public string Timestamp { get; set; }
        public string Level { get; set; }
        public string Thread { get; set; }
        public string Message { get; set; }
        public string Exception { get; set; }

        public LoggingEventModel(LoggingEvent loggingEvent)
        {
            this.Logger = loggingEvent.LoggerName;
            // The ,fff suffix keeps three millisecond digits after a comma.
            this.Timestamp = loggingEvent.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss,fff");
            this.Level = loggingEvent.Level.Name;
            this.Thread = loggingEvent.ThreadName;
            this.Message = loggingEvent.RenderedMessage;
            this.Exception = loggingEvent.GetExceptionString();
        }

        public LoggingEventModel(LogEventInfo loggingEvent)
        {
            this.Logger = loggingEvent.LoggerName;
            this.Timestamp = loggingEvent.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss,fff");
            this.Level = loggingEvent.Level.Name;
            // LogEventInfo has no thread field, so this records the id of the thread building the
            // model, which is the one running the target's Write.
            this.Thread = System.Threading.Thread.CurrentThread.ManagedThreadId.ToString();
            this.Message = loggingEvent.Message;
            // Keeps only the exception message, or null when no exception is attached.
            this.Exception = loggingEvent.Exception?.Message;
        }
    }
}

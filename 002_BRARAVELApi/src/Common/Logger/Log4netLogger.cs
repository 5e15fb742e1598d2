/*
 * Adapts the application's ILogger calls to a log4net ILog, looked up by type or by name, and
 * passes each message through at the matching level.
 */
using System;
using System.Runtime.CompilerServices;
using log4net;

namespace BRARAVEL.Api.Common.Logger
{
    public class Log4netLogger : ILogger
    {
        private readonly ILog log;

        public Log4netLogger(Type type)
        {
            log = LogManager.GetLogger(type);
        }

        public Log4netLogger(string name)
        {
            log = LogManager.GetLogger(name);
        }

        public void Debug(string message)
        {
            log.Debug(message);
        }

        public void Info(string message)
        {
            log.Info(message);
        }

        /// <summary>
        /// log4net's ILog has no Trace level, so trace messages are written at Debug level.
        /// </summary>
        public void Trace(string message)
        {
            log.Debug(message);
        }

        public void Warn(string message)
        {
            log.Warn(message);
        }

        /// <summary>
        /// Both Error overloads end in the same call with the message first, as log4net expects;
        /// with a null ex only the message is logged.
        /// </summary>
        public void Error(string message, Exception ex = null)
        {
            log.Error(message, ex);
        }

        public void Error(Exception ex, string message)
        {
            log.Error(message, ex);
        }

        public void Fatal(string message, Exception ex = null)
        {
            log.Fatal(message, ex);
        }
        public void Fatal(Exception ex, string message)
        {
            log.Fatal(message, ex);
        }
    }
}

/*
 * Adapts ILogger calls to an NLog logger looked up by name, so the name passed in decides which
 * NLog rules and targets receive the messages.
 */
using System;
using System.Runtime.CompilerServices;
using NLog;

namespace BRARAVEL.Api.Common.Logger
{
    public class NLogLogger : ILogger
    {
        private readonly NLog.Logger log;

        public NLogLogger(string name)
        {
            log = NLog.LogManager.GetLogger(name);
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
        /// Unlike the log4net adapter, Trace maps to NLog's own Trace level.
        /// </summary>
        public void Trace(string message)
        {
            log.Trace(message);
        }

        public void Warn(string message)
        {
            log.Warn(message);
        }

        /// <summary>
        /// NLog takes the exception first, so the message-first overloads swap the arguments; a
        /// null ex logs the message alone.
        /// </summary>
        public void Error(string message, Exception ex = null)
        {
            log.Error(ex, message);
        }
        public void Error(Exception ex, string message)
        {
            log.Error(ex, message);
        }

        public void Fatal(string message, Exception ex = null)
        {
            log.Fatal(ex, message);
        }

        public void Fatal(Exception ex, string message)
        {
            log.Fatal(ex, message);
        }
    }
}

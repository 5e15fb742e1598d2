/*
 * Logging contract with six severity levels from Trace to Fatal, where Error and Fatal accept an
 * exception in either argument order.
 */
using System;

namespace BRARAVEL.Api.Common.Logger
{
    public interface ILogger
    {
        void Trace(string message);
        void Debug(string message);
        void Info(string message);
        void Warn(string message);
        void Error(string message, Exception ex = null);
        void Error(Exception ex, string message);
        void Fatal(string message, Exception ex = null);
        void Fatal(Exception ex, string message);
    }
}

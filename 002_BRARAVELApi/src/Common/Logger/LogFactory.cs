/*
 * Creates ILogger instances, choosing the backend from the fixed LoggerType string and the logger
 * name from a type, from the caller's source file, or from a category. With LoggerType set to
 * NLog, Get(Type) names the logger after the type's full name, and the caller-file overload uses
 * the fixed name DefaultLogger.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace BRARAVEL.Api.Common.Logger
{
    public class LogFactory
    {
        public enum LogCategory
        {
            ProductionLogger,
            ParameterLogger,
            ProcessLogger,
            ActionLogger,
            EssentialLogger,
        }
    
        // 指定日志类型
        private static readonly string LoggerType = "NLog"; // 可替换为 "Log4Net"

        public static ILogger Get(Type type)
        {
            if (LoggerType == "Log4Net")
            {
                return new Log4netLogger(type);
            }
            else if (LoggerType == "NLog")
            {
                return new NLogLogger(type.FullName);
            }
            else
            {
                throw new NotSupportedException($"Logger type {LoggerType} is not supported.");
            }
        }

        /// <summary>
        /// The compiler fills callerFilePath with the calling source file's path; a caller in
        /// Orders.cs yields the name Orders, which only the Log4Net branch uses.
        /// </summary>
        public static ILogger Get([CallerFilePath] string callerFilePath = "")
        {
            string className = Path.GetFileNameWithoutExtension(callerFilePath);
            if (LoggerType == "Log4Net")
            {
                return new Log4netLogger(className);
            }
            else if (LoggerType == "NLog")
            {
                return new NLogLogger("DefaultLogger");
            }
            else
            {
                throw new NotSupportedException($"Logger type {LoggerType} is not supported.");
            }
        }

        /// <summary>
        /// Ignores LoggerType and always returns an NLog logger named after the category, such as
        /// ProductionLogger.
        /// </summary>
        public static ILogger Get(LogCategory logCategory)
        {
            if (logCategory == LogCategory.ProductionLogger)
            {
                return new NLogLogger("ProductionLogger");
            }
            else if (logCategory == LogCategory.ParameterLogger)
            {
                return new NLogLogger("ParameterLogger");
            }
            else if (logCategory == LogCategory.ProcessLogger)
            {
                return new NLogLogger("ProcessLogger");
            }
            else if (logCategory == LogCategory.ActionLogger)
            {
                return new NLogLogger("ActionLogger");
            }
            else if (logCategory == LogCategory.EssentialLogger)
            {
                return new NLogLogger("EssentialLogger");
            }
            else
            {
                throw new NotSupportedException($"Logger category {logCategory} is not supported.");
            }
        }
    }
}

/*
 * NLog target, registered as LoggingParameterTarget, that converts events to LoggingEventModel and
 * keeps them newest first in the parameter log collection.
 */
using NLog;
using NLog.Targets;

namespace BRARAVEL.Api.Common.Logger
{
    [Target("LoggingParameterTarget")]
    public class LoggingParameterTarget : TargetWithLayout
    {
        readonly LogDataService logDataService = LogDataService.Instance();
        private static readonly int LOGVIEW_MAXLINE = 1000; // 添加状态日志的最大行数(超过最大行数之后就的数据将会被丢弃)

        protected override void Write(LogEventInfo loggingEvent)
        {
            // 允许部分线程执行操作以访问它们自己的集合,前提是访问必须是线程安全的
            // 如从集合派生的类中实现集合的序列化程序(例:与xml/json等格式相互转化的数据模型)
            lock (logDataService.lockParameterObject)
            {
                logDataService.LogParameterModels.Insert(0, new LoggingEventModel(loggingEvent));
                // Caps the collection: the insert that reaches 1000 is followed by removing the
                // last, oldest item, so the count returns to 999.
                if (logDataService.LogParameterModels.Count == LOGVIEW_MAXLINE)
                {
                    logDataService.LogParameterModels.RemoveAt(LOGVIEW_MAXLINE - 1);
                }
            }
        }
    }
}

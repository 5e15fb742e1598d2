/*
 * NLog target registered as LoggingEssentialTarget; it prepends each event, converted to a
 * LoggingEventModel, to the essential log collection under its lock.
 */
using NLog;
using NLog.Targets;

namespace BRARAVEL.Api.Common.Logger
{
    [Target("LoggingEssentialTarget")]
    public class LoggingEssentialTarget : TargetWithLayout
    {
        readonly LogDataService logDataService = LogDataService.Instance();
        private static readonly int LOGVIEW_MAXLINE = 1000; // 添加状态日志的最大行数(超过最大行数之后就的数据将会被丢弃)

        protected override void Write(LogEventInfo loggingEvent)
        {
            // 允许部分线程执行操作以访问它们自己的集合,前提是访问必须是线程安全的
            // 如从集合派生的类中实现集合的序列化程序(例:与xml/json等格式相互转化的数据模型)
            lock (logDataService.lockEssentialObject)
            {
                logDataService.LogEssentialModels.Insert(0, new LoggingEventModel(loggingEvent));
                // The front insert keeps the newest first, and reaching 1000 removes the last
                // item, so at most 999 remain once Write returns.
                if (logDataService.LogEssentialModels.Count == LOGVIEW_MAXLINE)
                {
                    logDataService.LogEssentialModels.RemoveAt(LOGVIEW_MAXLINE - 1);
                }
            }
        }
    }
}

/*
 * log4net appender that adds each event as a LoggingEventModel to the end of LogEventModels, the
 * collection LoggingEventTarget fills from the front, under the same lock.
 */
using log4net.Appender;
using log4net.Core;

namespace BRARAVEL.Api.Common.Logger
{
    public class LoggingEventAppender : AppenderSkeleton
    {
        readonly LogDataService logDataService = LogDataService.Instance();
        private static readonly int LOGVIEW_MAXLINE = 1000; // 添加状态日志的最大行数(超过最大行数之后就的数据将会被丢弃)
        protected override void Append(LoggingEvent loggingEvent)
        {
            // 允许部分线程执行操作以访问它们自己的集合,前提是访问必须是线程安全的
            // 如从集合派生的类中实现集合的序列化程序(例:与xml/json等格式相互转化的数据模型)
            lock (logDataService.lockEventObject)
            {
                logDataService.LogEventModels.Add(new LoggingEventModel(loggingEvent));
                // Once the count reaches 1000, the entry at index 0, the earliest one appended, is
                // removed.
                if (logDataService.LogEventModels.Count == LOGVIEW_MAXLINE)
                {
                    logDataService.LogEventModels.RemoveAt(0);
                }
            }
        }
    }
}

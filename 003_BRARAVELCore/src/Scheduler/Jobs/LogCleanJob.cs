/*
 * Deletes .log files in the Logs folder under the application base directory whose creation time
 * is more than 30 days before now. If the folder does not exist, it does nothing.
 */
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Core.Scheduler.Job;
using System;
using System.IO;

namespace BRARAVEL.Core.Scheduler.Jobs
{
    /// <summary>
    /// 日志清理调度任务。
    /// 实现 IJob 接口，Cron 由调度中心统一配置。
    /// </summary>
    public class LogCleanJob : IJob
    {
        // ==================== IJob 接口实现 ====================

        public string JobKey => "log_clean";
        public string JobName => "日志清理";

        /// <summary>默认 Cron（每天凌晨2:30执行）</summary>
        public string DefaultCron => "0 30 2 * * ?";

        public void Execute(JobContext context)
        {
            string logDir = AppDomain.CurrentDomain.BaseDirectory + "Logs";
            if (!Directory.Exists(logDir))
            {
                return;
            }
            DateTime cutoffDate = DateTime.Now.AddDays(-30);
            // Only the top folder is searched; subfolders are not scanned.
            string[] oldLogFiles = Directory.GetFiles(logDir, "*.log");

            foreach (string file in oldLogFiles)
            {
                // Age is judged by creation time, so a file created 31 days ago is deleted even if
                // it was written today.
                if (File.GetCreationTime(file) < cutoffDate)
                {
                    // If a delete throws, the exception leaves Execute and the remaining files are
                    // skipped for this run.
                    File.Delete(file);
                }
            }
        }
    }
}

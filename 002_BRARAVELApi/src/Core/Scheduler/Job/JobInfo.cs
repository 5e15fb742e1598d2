using System;

namespace BRARAVEL.Api.Core.Scheduler.Job
{
    /// <summary>
    /// Describes one scheduled job by JobKey. A null LastFireTime or NextFireTime means no such
    /// time is recorded.
    /// </summary>
    public class JobInfo
    {
        /// <summary>
        /// 作业 Key
        /// </summary>
        public string JobKey { get; set; }

        /// <summary>
        /// 作业名称
        /// </summary>
        public string JobName { get; set; }

        /// <summary>
        /// 作业执行频率
        /// </summary>
        public string CronExpression { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// 最近一次执行作业时间
        /// </summary>
        public DateTime? LastFireTime { get; set; }

        /// <summary>
        /// 下次执行作业
        /// </summary>
        public DateTime? NextFireTime { get; set; }
    }
}

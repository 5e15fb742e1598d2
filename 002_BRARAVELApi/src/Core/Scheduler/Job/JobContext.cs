using System;

namespace BRARAVEL.Api.Core.Scheduler.Job
{
    /// <summary>
    /// 执行上下文
    /// </summary>
    public class JobContext
    {
        /// <summary>
        /// 作业 Key
        /// </summary>
        public string JobKey { get; set; }

        /// <summary>
        /// 开始执行作业时间
        /// </summary>
        public DateTime FireTime { get; set; }

        /// <summary>
        /// 作业下一次执行时间
        /// </summary>
        public DateTime? NextFireTime { get; set; }
        
        /// <summary>
        /// 重试次数 
        /// </summary>
        public int RetryCount { get; set; }
    }
}

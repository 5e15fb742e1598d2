using System.Collections.Generic;
using System.Collections.ObjectModel;
using BRARAVEL.Api.Core.Scheduler.Job;

namespace BRARAVEL.Api.Core.Scheduler
{
    /// <summary>
    /// Jobs are addressed by JobKey, and SchedulerJobs holds the configurations that
    /// GetSchedulerConfig searches. Dispose is a plain abstract method, not IDisposable, so a using
    /// block will not call it. Whether a change from UpdateCron or SetEnabled is persisted is up to
    /// the implementation.
    /// </summary>
    public abstract class SchedulerCacher
    {
        /// <summary>
        /// 作业配置集合
        /// </summary>
        public ObservableCollection<SchedulerConfig> SchedulerJobs { get; set; }

        /// <summary>
        /// 根据作业 Key 获取作业配置
        /// </summary>
        /// <param name="jobKey">作业 Key</param>
        /// <returns>作业配置</returns>
        public abstract SchedulerConfig GetSchedulerConfig(string jobKey);

        /// <summary>
        /// 初始话定时器
        /// </summary>
        public abstract void InitializeLightScheduler();

        /// <summary>
        /// 注册任务
        /// </summary>
        public abstract void RegisterJob(IJob job);

        /// <summary>
        /// 启动调度器
        /// </summary>
        public abstract void Start();

        /// <summary>
        /// 停止任务调度器
        /// </summary>
        public abstract void Stop();

        /// <summary>
        /// 更新作业的执行频率
        /// </summary>
        /// <param name="jobKey">作业 Key</param>
        /// <param name="newCron">作业新的执行频率</param>
        public abstract void UpdateCron(string jobKey, string newCron);

        /// <summary>
        /// 设置作业是否启用
        /// </summary>
        /// <param name="jobKey">作业 Key</param>
        /// <param name="enabled">是否启用</param>
        public abstract void SetEnabled(string jobKey, bool enabled);

        /// <summary>
        /// 立即触发作业
        /// </summary>
        /// <param name="jobKey">作业 Key</param>
        public abstract void TriggerNow(string jobKey);

        /// <summary>
        /// 释放资源
        /// </summary>
        public abstract void Dispose();

        /// <summary>
        /// 获取所有已注册的作业
        /// </summary>
        public abstract List<JobInfo> GetJobs();
    }
}

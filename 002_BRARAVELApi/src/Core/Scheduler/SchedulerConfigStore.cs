using System.Collections.ObjectModel;

namespace BRARAVEL.Api.Core.Scheduler
{
    /// <summary>
    /// Persists SchedulerConfig entries. Every call takes a whole collection, and how its items are
    /// matched against stored rows is left to the implementation.
    /// </summary>
    public abstract class SchedulerConfigStore
    {
        /// <summary>
        /// 查询
        /// </summary>
        public abstract ObservableCollection<SchedulerConfig> QuerySchedulerJobs();

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="schedulerConfigs">作业配置集合</param>
        public abstract void SaveSchedulerJobs(ObservableCollection<SchedulerConfig> schedulerConfigs);
        
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="schedulerConfigs">作业配置集合</param>
        public abstract void InsertSchedulerJobs(ObservableCollection<SchedulerConfig> schedulerConfigs);

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="schedulerConfigs">作业配置集合</param>
        public abstract void DeleteSchedulerJobs(ObservableCollection<SchedulerConfig> schedulerConfigs);
    }
}

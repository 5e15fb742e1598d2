/*
 * Stores scheduler job configs in the config database through SqlSugar and converts between
 * SchedulerConfig and SchedulerEntity on each call. The constructor makes sure the table exists.
 * The query returns all rows ordered by Id, and save, insert and delete run one command per item.
 * LightScheduler inserts a job's row once at registration and afterwards only updates it by Id.
 */
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Core.Scheduler;
using BRARAVEL.Core.Scheduler.Config.Converter;
using BRARAVEL.Core.Scheduler.Config.Entity;
using SqlSugar;
using System.Collections.ObjectModel;
using System.Linq;

namespace BRARAVEL.Core.Scheduler.Config
{
    /// <summary>
    /// 调度任务配置持久化实现（SQLite）
    /// </summary>
    public class SchedulerConfigStoreImpl : SchedulerConfigStore
    {
        private static readonly ILogger log = LogFactory.Get("I:\\BRARAVEL-v3\\BRARAVEL.Core\\Scheduler\\Config\\SchedulerConfigStoreImpl.cs");

        /// <summary>
        /// The client is obtained once, when the store is constructed.
        /// </summary>
        private readonly SqlSugarClient dbClient = SqlSugarTool.GetConfigDB();
        private readonly IModelConverter<SchedulerConfig, SchedulerEntity> schedulerJobConverter = new SchedulerConfigConverter.SchedulerJobConverter();

        /// <summary>
        /// Creates the job table on a new config database, as VersionControl does for its tables.
        /// </summary>
        public SchedulerConfigStoreImpl()
        {
            dbClient.CodeFirst.InitTables<SchedulerEntity>();
        }

        public override ObservableCollection<SchedulerConfig> QuerySchedulerJobs()
        {
            // The order is given as a column name string, so it must match the column name of Id.
            var entities = dbClient.Queryable<SchedulerEntity>().OrderBy("Id").ToList();
            var configs = new ObservableCollection<SchedulerConfig>();
            foreach (var entity in entities)
            {
                configs.Add(schedulerJobConverter.ConvertTM(entity));
            }
            return configs;
        }

        public override void SaveSchedulerJobs(ObservableCollection<SchedulerConfig> schedulerConfigs)
        {
            foreach (var config in schedulerConfigs)
            {
                // Updateable matches the row by primary key Id, so a config whose Id has no row
                // changes nothing.
                dbClient.Updateable(schedulerJobConverter.ConvertMT(config)).ExecuteCommand();
            }
            log.Debug("Update SchedulerJobs");
        }

        public override void InsertSchedulerJobs(ObservableCollection<SchedulerConfig> schedulerConfigs)
        {
            foreach (var config in schedulerConfigs)
            {
                // IsIdentity is false, so the Id carried by the config is written as given.
                dbClient.Insertable(schedulerJobConverter.ConvertMT(config)).ExecuteCommand();
            }
            log.Debug("Insert SchedulerJobs");
        }

        public override void DeleteSchedulerJobs(ObservableCollection<SchedulerConfig> schedulerConfigs)
        {
            foreach (var config in schedulerConfigs)
            {
                // The row is deleted by its primary key Id; the other fields are not used to find
                // it.
                dbClient.Deleteable(schedulerJobConverter.ConvertMT(config)).ExecuteCommand();
            }
            log.Debug("Delete SchedulerJobs");
        }
    }
}

/*
 * Defines the table row for one scheduled job's config. Id is the primary key and is assigned by
 * the application, not by the database.
 */
using BRARAVEL.Api.Common;
using SqlSugar;
using System;

namespace BRARAVEL.Core.Scheduler.Config.Entity
{
    /// <summary>
    /// 定时任务配置实体 (SQLite)
    /// </summary>
    [SugarTable("BRARAVEL_SCHEDULER_JOB")]
    public class SchedulerEntity
    {
        /// <summary>ID</summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = false)]
        public long Id { get; set; }

        /// <summary>任务唯一标识（对应 IJob.JobKey）</summary>
        public string JobKey { get; set; }

        /// <summary>Cron 表达式</summary>
        public string CronExpression { get; set; }

        /// <summary>是否启用（0否 1是）</summary>
        public byte IsEnabled { get; set; }

        /// <summary>最后执行时间，用于重启后判断错过的触发</summary>
        public DateTime? LastFireTime { get; set; }

        public SchedulerEntity()
        {
            // Id is always 0 when the constructor body runs, so every new instance gets a fresh
            // id. An object initializer, such as the one in ConvertMT, can overwrite it
            // afterwards.
            if (Id == 0)
            {
                Id = CommonUtil.LongId();
            }
        }
    }
}

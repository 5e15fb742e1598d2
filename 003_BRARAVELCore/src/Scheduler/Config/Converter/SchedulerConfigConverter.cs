/*
 * Maps SchedulerConfig to the SchedulerEntity table row and back, field by field. IsEnabled is
 * stored as byte 1 for true and 0 for false.
 */
using BRARAVEL.Api.Common.DB;
using BRARAVEL.Api.Core.Scheduler;
using BRARAVEL.Core.Scheduler.Config.Entity;

namespace BRARAVEL.Core.Scheduler.Config.Converter
{
    public class SchedulerConfigConverter
    {
        public class SchedulerJobConverter : IModelConverter<SchedulerConfig, SchedulerEntity>
        {
            public SchedulerEntity ConvertMT(SchedulerConfig m) => new SchedulerEntity
            {
                Id = m.Id,
                JobKey = m.JobKey,
                CronExpression = m.CronExpression,
                IsEnabled = m.IsEnabled ? (byte)1 : (byte)0,
                LastFireTime = m.LastFireTime,
            };

            /// <summary>
            /// Any stored byte other than 1 reads back as disabled.
            /// </summary>
            public SchedulerConfig ConvertTM(SchedulerEntity t) => new SchedulerConfig
            {
                Id = t.Id,
                JobKey = t.JobKey,
                CronExpression = t.CronExpression,
                IsEnabled = t.IsEnabled == (byte)1,
                LastFireTime = t.LastFireTime,
            };
        }
    }
}

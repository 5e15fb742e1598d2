/*
 * Bindable row of job settings (key, cron text, enabled flag and last fire time) used by
 * SchedulerCacher and SchedulerConfigStore. Every property except Id raises PropertyChanged on
 * set, even when the value is unchanged, so Id changes never reach bound views.
 */
using System;
using Prism.Mvvm;

namespace BRARAVEL.Api.Core.Scheduler
{
    public class SchedulerConfig : BindableBase
    {
        private string _jobKey;
        private string _cronExpression;
        private bool _isEnabled;
        /// <summary>
        /// Nullable, so a job record can carry no last fire time at all.
        /// </summary>
        private DateTime? _lastFireTime;
        
        /// <summary>
        /// 主键 Id
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 作业名称
        /// </summary>
        public string JobKey
        {
            get => _jobKey;
            set
            {
               _jobKey = value;
               RaisePropertyChanged(nameof(JobKey));
            }
        }

        /// <summary>
        /// 执行频率
        /// </summary>
        public string CronExpression
        {
            get => _cronExpression;
            set
            {
               _cronExpression = value;
               RaisePropertyChanged(nameof(CronExpression));
            }
        }

        /// <summary>
        /// 是否启用作业
        /// </summary>
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                RaisePropertyChanged(nameof(IsEnabled));
            }
        }
        
        /// <summary>
        /// 最后一次执行时间
        /// </summary>
        public DateTime? LastFireTime
        {
            get => _lastFireTime;
            set
            {
                _lastFireTime = value;
                RaisePropertyChanged(nameof(LastFireTime));
            }
        }
    }
}

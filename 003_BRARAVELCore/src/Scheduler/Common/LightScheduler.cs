/*
 * Holds registered jobs keyed by JobKey, each with a parsed cron and a next fire time. A
 * background thread wakes about once a second and hands due jobs to the thread pool. It then
 * recomputes each fired job's next time from now and saves its last fire time. RegisterJob loads
 * the job's saved config or creates one. UpdateCron and SetEnabled change an entry, save it, and
 * signal the loop to wake early.
 */
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Scheduler;
using BRARAVEL.Api.Core.Scheduler.Job;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

namespace BRARAVEL.Core.Scheduler.Common
{
    /// <summary>
    /// 简易任务触发条目
    /// </summary>
    public class JobEntry
    {
        /// <summary>持久化配置的主键</summary>
        public long Id { get; set; }
        public IJob Job { get; set; }
        public CronExpression CronExpression { get; set; }
        /// <summary>Cron表达式字符串（用于持久化）</summary>
        public string CronString { get; set; }
        /// <summary>是否启用</summary>
        public bool IsEnabled { get; set; }
        /// <summary>最后执行时间</summary>
        public DateTime? LastFireTime { get; set; }
        /// <summary>下次执行时间</summary>
        public DateTime? NextFireTime { get; set; }
    }

    /// <summary>
    /// 轻量级任务调度器
    ///
    /// 设计理念：
    /// - 调度中心统一管理所有任务的 Cron 配置、启用状态
    /// - 任务本身只负责执行逻辑，不知道 Cron 是什么
    /// - 配置修改后实时生效（无需重启）
    /// - 支持重启后自动恢复（上次执行时间已持久化）
    /// </summary>
    public class LightScheduler : IDisposable
    {
        private static readonly ILogger log = LogFactory.Get("I:\\BRARAVEL-v3\\BRARAVEL.Core\\Scheduler\\Common\\LightScheduler.cs");

        /// <summary>
        /// Registering the same JobKey again replaces the earlier entry.
        /// </summary>
        private readonly ConcurrentDictionary<string, JobEntry> _jobs
            = new ConcurrentDictionary<string, JobEntry>();

        private Thread _schedulerThread;
        /// <summary>
        /// This is volatile so the loop thread sees Stop clearing it.
        /// </summary>
        private volatile bool _running = false;
        /// <summary>
        /// Management calls set this to cut the loop's one-second wait short.
        /// </summary>
        private readonly ManualResetEventSlim _signal = new ManualResetEventSlim(false);

        private readonly SchedulerCacher schedulerCacher = ObjectFactory.Resolve<SchedulerCacher>("default");
        private readonly SchedulerConfigStore schedulerConfigStore = ObjectFactory.Resolve<SchedulerConfigStore>("default");

        /// <summary>
        /// 注册任务（从持久化存储加载 Cron 配置）
        /// </summary>
        public void RegisterJob(IJob job)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));

            // 从持久化存储读取已保存的配置
            var savedConfig = schedulerCacher.GetSchedulerConfig(job.JobKey);
            // A job seen for the first time gets its own row, so later saves update it by Id.
            if (savedConfig == null)
            {
                // A new config starts with the job's default cron, enabled, and LastFireTime set
                // to now. The first run is therefore the next cron match after registration.
                savedConfig = new SchedulerConfig { Id = CommonUtil.LongId(), JobKey = job.JobKey, CronExpression = job.DefaultCron, IsEnabled = true, LastFireTime = DateTime.Now };
                schedulerConfigStore.InsertSchedulerJobs(new ObservableCollection<SchedulerConfig>() { savedConfig });
                schedulerCacher.SchedulerJobs.Add(savedConfig);
            }
            // After the branch above savedConfig is not null, so DefaultCron is used only when the
            // saved CronExpression is null.
            string cronStr = savedConfig?.CronExpression ?? job.DefaultCron;

            var entry = new JobEntry
            {
                Id = savedConfig.Id,
                Job = job,
                CronExpression = new CronExpression(cronStr),
                CronString = cronStr,
                IsEnabled = savedConfig?.IsEnabled ?? true,
                LastFireTime = savedConfig?.LastFireTime ?? DateTime.Now,
                NextFireTime = null,
            };

            // Disabled entries keep NextFireTime null, which the loop skips.
            if (entry.IsEnabled)
            {
                // The next time is computed from the saved LastFireTime, so a time missed while
                // the app was down is already past. Example: daily 02:30, last fire yesterday
                // 02:30, restart at 09:00 gives 02:30 today, which fires on the first pass.
                entry.NextFireTime = entry.CronExpression.GetNextFireTime(entry.LastFireTime.Value);
            }

            _jobs[job.JobKey] = entry;

            log.Debug($"[调度中心] 注册任务: {job.JobName}({job.JobKey}), Cron={cronStr}, 下次执行={entry.NextFireTime:yyyy-MM-dd HH:mm:ss}");
        }

        /// <summary>启动调度器（开始后台调度循环）</summary>
        public void Start()
        {
            // A second Start while running does nothing.
            if (_running) return;
            _running = true;
            // A background thread does not keep the process alive on exit.
            _schedulerThread = new Thread(SchedulerLoop)
            {
                IsBackground = true,
                Name = "LightScheduler"
            };
            _schedulerThread.Start();
            log.Debug("[调度中心] 已启动");
        }

        /// <summary>停止调度器</summary>
        public void Stop()
        {
            _running = false;
            // Setting the signal wakes the loop at once so it can see _running is false. Join then
            // waits up to 5 seconds.
            _signal.Set();
            _schedulerThread?.Join(5000);
            log.Debug("[调度中心] 已停止");
        }

        /// <summary>
        /// 调度主循环：每秒检查是否有任务到触发时间
        /// </summary>
        private void SchedulerLoop()
        {
            while (_running)
            {
                try
                {
                    var now = DateTime.Now;

                    foreach (var kvp in _jobs)
                    {
                        var entry = kvp.Value;
                        if (!entry.IsEnabled || entry.NextFireTime == null) continue;

                        // 到期执行
                        if (now >= entry.NextFireTime.Value)
                        {
                            // FireJob only queues the work, so the loop does not wait for the job
                            // to finish.
                            FireJob(entry);
                            entry.LastFireTime = now;
                            // The next time is taken from now, not from the old NextFireTime, so
                            // several missed ticks result in a single firing.
                            entry.NextFireTime = entry.CronExpression.GetNextFireTime(now);

                            // 持久化执行时间
                            schedulerConfigStore.SaveSchedulerJobs(new ObservableCollection<SchedulerConfig>()
                            {
                                new SchedulerConfig
                                {
                                    Id = entry.Id,
                                    JobKey = entry.Job.JobKey,
                                    CronExpression = entry.CronString,
                                    IsEnabled = entry.IsEnabled,
                                    LastFireTime = entry.LastFireTime,
                                }
                            });
                        }
                    }

                    // The loop waits up to one second or until signalled. Reset makes the next
                    // Wait block again.
                    _signal.Wait(1000);
                    _signal.Reset();
                }
                catch (Exception ex)
                {
                    log.Debug($"[调度中心] 调度循环异常: {ex.Message}");
                    // An exception in a pass is logged, and the loop keeps running after a
                    // 3-second pause.
                    Thread.Sleep(3000);
                }
            }
        }

        /// <summary>异步执行任务</summary>
        private void FireJob(JobEntry entry)
        {
            // Each firing is a separate thread-pool item, so a slow job can still be running when
            // its next firing starts.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                JobContext jobContext = new JobContext()
                {
                    JobKey = entry.Job.JobKey,
                    FireTime = DateTime.Now,
                    NextFireTime = entry.NextFireTime,
                };
                try
                {
                    log.Debug("[调度中心] 触发任务: " + entry.Job.JobName);
                    entry.Job.Execute(jobContext);
                    log.Debug("[调度中心] 任务完成: " + entry.Job.JobName);
                }
                catch (Exception ex)
                {
                    // Exceptions from Execute are logged and not rethrown.
                    log.Debug($"[调度中心] 任务执行异常: {entry.Job.JobName}, {ex.Message}");
                }
            });
        }

        // ==================== 对外管理方法 ====================

        /// <summary>获取所有已注册任务信息</summary>
        public List<JobInfo> GetAllJobs()
        {
            // This returns copies, so changing a JobInfo does not affect the scheduler.
            return _jobs.Values.Select(e => new JobInfo
            {
                JobKey = e.Job.JobKey,
                JobName = e.Job.JobName,
                CronExpression = e.CronString,
                IsEnabled = e.IsEnabled,
                LastFireTime = e.LastFireTime,
                NextFireTime = e.NextFireTime,
            }).ToList();
        }

        /// <summary>
        /// 修改任务的 Cron 表达式（实时生效，无需重启）
        /// </summary>
        public bool UpdateCron(string jobKey, string newCron)
        {
            if (!_jobs.TryGetValue(jobKey, out var entry))
                return false;

            // An invalid cron throws here, before any field of the entry is changed.
            var newCronExpr = new CronExpression(newCron);
            entry.CronString = newCron;
            entry.CronExpression = newCronExpr;
            // The next time is counted from now; LastFireTime is not used here.
            entry.NextFireTime = entry.IsEnabled
                ? newCronExpr.GetNextFireTime(DateTime.Now)
                : null;

            // 持久化
            schedulerConfigStore.SaveSchedulerJobs(new ObservableCollection<SchedulerConfig>()
            {
                new SchedulerConfig
                {
                    Id = entry.Id,
                    JobKey = jobKey,
                    CronExpression = newCron,
                    IsEnabled = entry.IsEnabled,
                    LastFireTime = entry.LastFireTime,
                }
            });

            // The loop wakes at once and checks the new NextFireTime.
            _signal.Set();

            log.Debug($"[调度中心] 修改任务Cron: {jobKey} → {newCron}, 下次执行={entry.NextFireTime}");
            return true;
        }

        /// <summary>
        /// 启用/禁用任务
        /// </summary>
        public bool SetEnabled(string jobKey, bool enabled)
        {
            if (!_jobs.TryGetValue(jobKey, out var entry))
                return false;

            entry.IsEnabled = enabled;
            // Re-enabling schedules from now, so runs missed while the job was disabled are not
            // replayed.
            entry.NextFireTime = enabled
                ? entry.CronExpression.GetNextFireTime(DateTime.Now)
                : null;

            // 持久化
            schedulerConfigStore.SaveSchedulerJobs(new ObservableCollection<SchedulerConfig>()
            {
                new SchedulerConfig
                {
                    Id = entry.Id,
                    JobKey = jobKey,
                    CronExpression = entry.CronString,
                    IsEnabled = enabled,
                    LastFireTime = entry.LastFireTime,
                }
            });

            _signal.Set();
            return true;
        }

        /// <summary>手动触发一次（用于测试）</summary>
        public void TriggerNow(string jobKey)
        {
            // This runs even if the job is disabled, and it changes neither fire time nor the
            // saved config.
            if (_jobs.TryGetValue(jobKey, out var entry))
            {
                FireJob(entry);
            }
        }

        public void Dispose()
        {
            // Stop runs before the signal is disposed, because Stop still sets it.
            Stop();
            _signal?.Dispose();
        }
    }
}

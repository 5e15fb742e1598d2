/*
 * Wraps one LightScheduler behind the SchedulerCacher API. GetSchedulerConfig searches the
 * SchedulerJobs list that SchedulerLoader fills, and every other member forwards to the scheduler
 * that InitializeLightScheduler creates.
 */
using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Core.Scheduler;
using BRARAVEL.Api.Core.Scheduler.Job;
using BRARAVEL.Core.Scheduler.Common;

namespace BRARAVEL.Core.Scheduler;

public class SchedulerCacherDefault : SchedulerCacher
{
    /// <summary>
    /// Static, so all instances share one scheduler. Until InitializeLightScheduler runs, each
    /// forwarding member throws NullReferenceException.
    /// </summary>
    private static LightScheduler _scheduler;

    public override SchedulerConfig GetSchedulerConfig(string jobKey)
    {
        // Returns null when no job has the key. With duplicate keys, the first entry in list order
        // wins.
        return SchedulerJobs.FirstOrDefault(item => item.JobKey == jobKey);
    }

    public override void InitializeLightScheduler()
    {
        _scheduler = new LightScheduler();
    }

    public override void Start() => _scheduler.Start();

    public override void Stop() => _scheduler.Stop();

    public override void RegisterJob(IJob job) => _scheduler.RegisterJob(job);

    public override void UpdateCron(string jobKey, string newCron) => _scheduler.UpdateCron(jobKey, newCron);

    public override void SetEnabled(string jobKey, bool enabled) => _scheduler.SetEnabled(jobKey, enabled);

    public override void TriggerNow(string jobKey) => _scheduler.TriggerNow(jobKey);

    public override void Dispose() => _scheduler.Dispose();

    public override List<JobInfo> GetJobs() => _scheduler.GetAllJobs();
}

/*
 * Checks the light scheduler. A job registered at runtime can be fired on demand, and its cron and
 * enabled flag are written to the scheduler config store and picked up by a freshly loaded
 * scheduler. Once started, jobs fire by cron; a throwing job keeps firing and a disabled one stays
 * idle. The last fact runs the disk monitor job and expects the board to pause and alarm.
 */
using System;
using System.Linq;
using System.Threading;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Scheduler;
using BRARAVEL.Api.Core.Scheduler.Job;
using BRARAVEL.Core.Scheduler;
using BRARAVEL.Core.Scheduler.Config;
using BRARAVEL.Core.Scheduler.Jobs;
using Xunit;

namespace BRARAVEL.Tests
{
    public class SchedulerTests
    {
        /// <summary>
        /// Each instance gets a fresh key, so repeated runs never match config rows stored earlier;
        /// the cron fires every second. Runs is bumped with Interlocked because the scheduler calls
        /// Execute from its own threads.
        /// </summary>
        private class CountingJob : IJob
        {
            public string JobKey { get; } = "test_" + CommonUtil.StringId();
            public string JobName => "计数";
            public string DefaultCron => "* * * * * ?";
            public int Runs;
            public bool Throw;

            public void Execute(JobContext context)
            {
                Interlocked.Increment(ref Runs);
                if (Throw) throw new InvalidOperationException("job failed");
            }
        }

        /// <summary>
        /// Each call loads the saved configs again and builds a new light scheduler, so a second
        /// call shows what was persisted.
        /// </summary>
        private static SchedulerCacher Scheduler()
        {
            new SchedulerLoader().Load();
            var scheduler = ObjectFactory.Resolve<SchedulerCacher>();
            scheduler.InitializeLightScheduler();
            return scheduler;
        }

        private static SchedulerConfig Saved(string jobKey) =>
            new SchedulerConfigStoreImpl().QuerySchedulerJobs().Single(c => c.JobKey == jobKey);

        [Fact]
        public void RegisteredJobIsTriggeredAndItsSettingsAreKept()
        {
            var scheduler = Scheduler();
            var job = new CountingJob();
            scheduler.RegisterJob(job);

            scheduler.TriggerNow(job.JobKey);
            TestApp.WaitUntil(() => job.Runs == 1);

            scheduler.UpdateCron(job.JobKey, "0 0 3 * * ?");
            Assert.Equal("0 0 3 * * ?", Saved(job.JobKey).CronExpression);
            Assert.True(Saved(job.JobKey).IsEnabled);
            // A newly loaded scheduler reads back the changed cron.
            Assert.Equal("0 0 3 * * ?", Scheduler().GetSchedulerConfig(job.JobKey).CronExpression);
        }

        [Fact]
        public void DueJobsFireByCronAndAThrowingJobDoesNotStopTheOthers()
        {
            var scheduler = Scheduler();
            var failing = new CountingJob { Throw = true };
            var disabled = new CountingJob();
            scheduler.RegisterJob(failing);
            scheduler.RegisterJob(disabled);
            // Disabling before Start must keep the job from firing, and the flag is stored.
            scheduler.SetEnabled(disabled.JobKey, false);
            scheduler.Start();
            try
            {
                // Two runs within 5 s show that the first throw did not stop the job from firing
                // again.
                TestApp.WaitUntil(() => failing.Runs >= 2, 5000);
                Assert.Equal(0, disabled.Runs);
                Assert.False(Saved(disabled.JobKey).IsEnabled);
                Assert.NotNull(Saved(failing.JobKey).LastFireTime);
            }
            finally
            {
                scheduler.Stop();
            }
        }

        [Fact]
        public void DiskMonitorWithNoDriveReportsCritical()
        {
            var board = TestApp.Board();
            // Adds an exception configuration row with type 512, level 2 and code V006 for the
            // board to act on when the monitor reports.
            TestApp.Configure(512, 2, "V006");
            int pauses = 0;
            board.PauseEvent += () => pauses++;

            // Per the test name, Q:\ stands for a drive that is not there; exactly one pause and
            // the alarm flag are expected.
            new DiskMonitorJob { DrivePath = "Q:\\" }.Execute(new JobContext());

            Assert.Equal(1, pauses);
            Assert.True(board.IsAlarm);
        }
    }
}

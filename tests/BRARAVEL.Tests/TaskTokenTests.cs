/*
 * Covers the pause, resume, stop and cancel token that workers check at their wait points. It also
 * covers the interval wait with its timeout, the per-id token manager with its created and removed
 * events, and the Api and Core Tasks helpers, which run actions and either raise failures through
 * the exception policy or only log them. The aliases tell apart the two classes both named Tasks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;
using BRARAVEL.Core.Tasks;
using Xunit;
using ApiTasks = BRARAVEL.Api.Common.Tasks.Tasks;
using CoreTasks = BRARAVEL.Core.Tasks.Tasks;

namespace BRARAVEL.Tests
{
    public class TaskTokenTests
    {
        [Fact]
        public void WorkerHoldsAtItsWaitPointUntilResumeAndEndsOnStop()
        {
            var token = new TaskToken();
            token.Restart();
            int passes = 0;
            var worker = Task.Run(() =>
            {
                // The worker calls CompleteStopped as its exit check and blocks in SetWaitPoint
                // while paused.
                while (!token.CompleteStopped())
                {
                    token.SetWaitPoint();
                    Interlocked.Increment(ref passes);
                    Thread.Sleep(5);
                }
            });
            TestApp.WaitUntil(() => passes > 2);

            token.Pause();
            TestApp.WaitUntil(token.IsPaused);
            // Once the pause has landed, the pass count must stay fixed for 50 ms.
            int held = passes;
            Thread.Sleep(50);
            Assert.Equal(held, passes);

            token.Resume();
            TestApp.WaitUntil(() => passes > held);

            token.Pause();
            TestApp.WaitUntil(token.IsPaused);
            // Stopping a paused token still lets the worker leave its loop; the token then reads
            // both stopped and cancelled.
            token.Stop();
            Assert.True(worker.Wait(2000));
            Assert.True(token.IsStopped());
            Assert.True(token.IsCancelled());

            token.Restart();
            token.Pause();
            // A worker blocked at a wait point on a paused token is released by Cancel.
            var blocked = Task.Run(() => token.SetWaitPoint());
            TestApp.WaitUntil(token.IsPaused);
            token.Cancel();
            Assert.True(blocked.Wait(2000));
        }

        [Fact]
        public void WaitIntervalReportsTimeoutAndCancel()
        {
            TestApp.Board();
            var token = new TaskToken();
            token.Restart();
            // A zero timeout reports Timeout at once.
            Assert.Equal(WaitResult.Timeout, token.WaitInterval(new TimeoutSpan(0)));

            var waiting = Task.Run(() =>
            {
                // With TimeoutSpan(-1) each 5 ms wait returns Continue until Cancel, which makes
                // it return Stopped.
                var result = WaitResult.Continue;
                while (result == WaitResult.Continue) result = token.WaitInterval(new TimeoutSpan(-1), 5);
                return result;
            });
            token.Cancel();
            Assert.Equal(WaitResult.Stopped, waiting.Result);
        }

        [Fact]
        public void ManagerCreatesFindsAndRemovesTokensWithEvents()
        {
            var manager = new TaskTokenManagerDefault();
            int created = 0, removed = 0;
            manager.TokenCreated += t => created++;
            manager.TokenRemoved += t => removed++;

            var token = manager.GetOrCreate(3);
            // The same id returns the same token while it is live.
            Assert.Same(token, manager.GetOrCreate(3));
            manager.Restart(3);
            manager.PauseAll();
            Assert.True(manager.TryGet(3).IsPausing());
            manager.Stop(3);
            token.CompleteStopped();
            // After Stop and CompleteStopped, the id yields a new token, so created reaches 2;
            // Destroy raises removed once.
            Assert.NotSame(token, manager.GetOrCreate(3));
            manager.Destroy(3);

            Assert.Equal(2, created);
            Assert.Equal(1, removed);
            // A destroyed id throws ArgumentException from TryGet.
            Assert.Throws<ArgumentException>(() => manager.TryGet(3));
            Assert.Empty(manager.GetAll());
        }

        [Fact]
        public void RunRaisesFailuresThroughThePolicyAndRunNoAlarmOnlyLogs()
        {
            var board = TestApp.Board();
            int stops = 0, done = 0;
            board.StopEvent += () => stops++;
            Action fail = () => throw new InvalidOperationException("worker failed");

            // Neither RunNoAlarm call raises a stop, even though the first action fails; each
            // still runs its second action.
            CoreTasks.RunNoAlarm(true, fail, () => done++);
            ApiTasks.WaitAll(ApiTasks.RunNoAlarm(false, fail, () => done++));
            Assert.Equal(0, stops);

            CoreTasks.Run(true, fail);
            // Core Run sends the failure to the policy, which raises one stop by the time Run
            // returns.
            Assert.Equal(1, stops);
            Task.WaitAll(CoreTasks.Run(false, () => done++).ToArray());
            // done is 3: one from each RunNoAlarm and one from Run(false).
            Assert.Equal(3, done);
        }
    }
}

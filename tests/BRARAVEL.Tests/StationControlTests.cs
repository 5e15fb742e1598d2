/*
 * Drives a station through the hub control. A single station with id 7 lives in its own manager,
 * and looping step flows run on it. The facts check status changes for reset, start, pause, resume
 * and stop, a pause that times out, a repeated start, activating an unknown flow, a flow that
 * throws under the started program, and a failing reset action. Hub calls select the station by
 * id. Flows are placed straight into the station's Flows dictionary and chosen with Control.Active
 * before starting.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using App.Stations;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Process;
using BRARAVEL.Api.Process.Config;
using BRARAVEL.Api.Process.Actions;
using BRARAVEL.Api.Process.Flows;
using BRARAVEL.Api.Process.Stations;
using BRARAVEL.Core.Process.Stations;
using Xunit;

namespace BRARAVEL.Tests
{
    public class StationControlTests
    {
        /// <summary>
        /// Only Reset throws; every other member does nothing, so the reset path is the one that
        /// reaches the exception policy.
        /// </summary>
        private class FailingResetAction : IAction
        {
            public List<Func<object>> Funcs { get; set; }
            public List<Action<object>> Actions { get; set; }
            public void Set(Station station) { }
            public void Start() { }
            public void Reset() => throw new InvalidOperationException("cylinder stuck");
            public void Stop() { }
            public void Pause() { }
            public void Resume() { }
        }

        /// <summary>
        /// Board() loads the shared runtime and registers a fresh board; the token manager is set
        /// on ProcessRuntime before any station starts. Control.Station is set afterwards because
        /// the object initializer cannot refer to the station being built.
        /// </summary>
        private static (IStationHubControl hub, Station station) Hub(IAction action = null)
        {
            TestApp.Board();
            ProcessRuntime.GetInstance().TokenManager = ObjectFactory.Resolve<TaskTokenManager>();
            var manager = new StationManagerDefault();
            var station = new Station { Id = 7, Name = "Test", Flows = new Dictionary<string, StepFlow>(), Control = new StationControlBase { Action = action } };
            station.Control.Station = station;
            manager.Add(station);
            return (new StationHubControlDefault(manager), station);
        }

        private static StepFlow Add(Station station, Step root)
        {
            // Flows are keyed by the root's name, the same name later passed to Active.
            return station.Flows[root.Name] = StepFlowTests.FlowOf(root);
        }

        [Fact]
        public void HubStartsPausesResumesAndStopsAStationFlow()
        {
            int ticks = 0;
            // The loop's end condition never holds, so the flow runs until stopped and ticks
            // counts the passes.
            var root = StepBuilder.Build("Cycle", b => b.Loop("Run", () => false, body => body.Action("Tick", null, ctx => ticks++)));
            var (hub, station) = Hub();
            Add(station, root);

            // Reset runs before start so the station reports ResetDone.
            hub.Reset(7);
            Assert.True(station.Runtime.ResetDone);
            station.Control.Active("Cycle");
            hub.Start(7);
            Assert.Equal(StationStatus.Auto, station.Runtime.Status);
            TestApp.WaitUntil(() => ticks > 2);

            // Pause waits up to 2000 ms for the worker to hold; the tick count then stays fixed
            // for 100 ms.
            hub.Pause(7, 2000);
            Assert.Equal(StationStatus.Paused, station.Runtime.Status);
            int paused = ticks;
            Thread.Sleep(100);
            Assert.Equal(paused, ticks);

            hub.ResumeAll();
            Assert.Equal(StationStatus.Auto, station.Runtime.Status);
            TestApp.WaitUntil(() => ticks > paused);

            // After StopAll both the station and its flow are back to Idle.
            hub.StopAll(2000);
            Assert.Equal(StationStatus.Idle, station.Runtime.Status);
            Assert.Equal(StepFlowStatus.Idle, station.Flows["Cycle"].Status);
        }

        [Fact]
        public void StartWhileRunningKeepsTheRunningWorker()
        {
            var (hub, station) = Hub();
            Add(station, StepBuilder.Build("Cycle", b => b.Loop("Run", () => false, body => body.Action("Tick", null, ctx => { }))));
            station.Control.Active("Cycle");
            hub.Start(7);
            var runner = station.Runtime.StepFlowRunner;

            // A second start on a running station keeps the same runner instance.
            hub.Start(7);

            Assert.Same(runner, station.Runtime.StepFlowRunner);
            hub.StopAll(2000);
        }

        [Fact]
        public void PauseThatTimesOutIsNotShownAsAutoAndALaterResumeGoesOn()
        {
            int ticks = 0;
            var (hub, station) = Hub();
            // Each pass sleeps 300 ms, so a 10 ms pause timeout expires before the worker reaches
            // its wait point.
            Add(station, StepBuilder.Build("Slow", b => b.Loop("Run", () => false, body => body.Action("Press", null, ctx => { Thread.Sleep(300); ticks++; }))));
            station.Control.Active("Slow");
            hub.Start(7);
            TestApp.WaitUntil(() => ticks > 0);

            hub.Pause(7, 10);
            // A resume sent before the pause has landed leaves the status Paused, not Auto.
            hub.Resume(7);
            Assert.Equal(StationStatus.Paused, station.Runtime.Status);
            TestApp.WaitUntil(() => station.Runtime.TaskToken.IsPaused());
            int paused = ticks;
            // Once the token really is paused, resume brings the station back to Auto and the flow
            // to Running.
            hub.Resume(7);

            Assert.Equal(StationStatus.Auto, station.Runtime.Status);
            Assert.Equal(StepFlowStatus.Running, station.Flows["Slow"].Status);
            TestApp.WaitUntil(() => ticks > paused);
            hub.StopAll(2000);
        }

        [Fact]
        public void ActivatingAnUnknownFlowThrowsAndKeepsTheActiveOne()
        {
            var (_, station) = Hub();
            var flow = Add(station, StepBuilder.Build("Cycle", b => b.Action("Tick", null, ctx => { })));
            station.Control.Active("Cycle");

            // An unknown flow name throws KeyNotFoundException, and the active flow stays as it
            // was.
            Assert.Throws<KeyNotFoundException>(() => station.Control.Active("Nope"));

            Assert.True(flow.IsActived);
            Assert.Same(flow, station.Runtime.ActiveFlow);
        }

        /// <summary>
        /// The exception policy stops all stations from the failing worker's own thread.
        /// </summary>
        [Fact]
        public void FlowThatThrowsEndsFaultedAndTheStopItRaisesDoesNotWaitOnItsWorker()
        {
            // Uses station 1 of the started program rather than the test hub.
            Program.Start();
            var station = ProcessRuntime.GetInstance().Manager.Get(1);
            TestApp.WaitUntil(() => station.Runtime.Status == StationStatus.Idle);
            var root = StepBuilder.Build("Feed", b => b.Action("Tick", null, ctx => { }));
            var flow = Add(station, root);
            // The transition from the root back to itself throws when its condition is evaluated.
            flow.Transitions.Add(new StepTransition { FromStepId = root.Id, ToStepId = root.Id, Condition = (ctx, result) => throw new InvalidOperationException("sensor unplugged") });
            station.Control.Active("Feed");

            station.Control.Start();

            // Waiting only half of StationTimeout shows the stop raised by the fault did not block
            // for the full timeout on the worker that raised it.
            TestApp.WaitUntil(() => flow.Status == StepFlowStatus.Faulted && station.Runtime.Status == StationStatus.Idle, Program.StationTimeout / 2);
            Program.Stop();
        }

        [Fact]
        public void FailedResetIsRaisedThroughTheExceptionPolicy()
        {
            var (hub, station) = Hub(new FailingResetAction());
            // A level 4 row for Reset_Fail makes the failing reset set the alarm and raise exactly
            // one stop.
            TestApp.Configure(ProcessException.Reset_Fail, 4);
            // The cast reaches the default board so the test can count StopEvent.
            var board = (BRARAVEL.Core.Machine.MachineBoardControlDefault)ObjectFactory.Resolve<BRARAVEL.Api.Machine.Control.IMachineBoardControl>();
            int stops = 0;
            board.StopEvent += () => stops++;

            hub.ResetAll();

            Assert.False(station.Runtime.ResetDone);
            Assert.True(board.IsAlarm);
            Assert.Equal(1, stops);
        }
    }
}

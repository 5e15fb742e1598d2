/*
 * Runs LatchTaskMonitorDefault with a 20 ms poll over four tasks and checks the results. An AND
 * task with a true getter and an OR task whose getter gives 0 report 1, and both report -1 once
 * their values change. Each task's action runs once when its result turns -1. TasksLoader is
 * checked to register a monitor in ObjectFactory and to run it.
 */
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;
using BRARAVEL.Core.Tasks;
using Xunit;

namespace BRARAVEL.Tests
{
    public class LatchMonitorTests
    {
        [Fact]
        public void ChecksLatchByModeAndRunTheirActionOnce()
        {
            var monitor = new LatchTaskMonitorDefault(20);
            bool door = true;
            int sensor = 0, level = 2, andActions = 0, orActions = 0;
            monitor.AddTask("door", () => door, () => andActions++, LatchMode.AND);
            monitor.AddTask("sensor", () => sensor, () => orActions++, LatchMode.OR);
            monitor.AddTask("level", () => level, mode: LatchMode.AND);
            // The getter returns text, which is expected to leave ErrorInfo on that task while the
            // other tasks keep being checked.
            monitor.AddTask("broken", () => "not a number");
            monitor.Start();

            TestApp.WaitUntil(() => monitor.GetResult("door") == 1 && monitor.GetResult("sensor") == 1);
            door = false;
            sensor = 2;
            TestApp.WaitUntil(() => monitor.GetResult("door") == -1 && monitor.GetResult("sensor") == -1);
            // The 60 ms wait spans about three polls, so an action that fired again would push a
            // count above 1.
            System.Threading.Thread.Sleep(60);
            Assert.Equal(1, monitor.GetResult("level"));
            Assert.Equal(1, andActions);
            Assert.Equal(1, orActions);
            Assert.NotNull(monitor.GetTask("broken").ErrorInfo);

            door = true;
            // After Reset, the door task is evaluated again and reports 1 for the true value.
            monitor.Reset("door");
            TestApp.WaitUntil(() => monitor.GetResult("door") == 1);
            monitor.Stop();
            // An unknown task name gives 0 rather than throwing.
            Assert.Equal(0, monitor.GetResult("unknown"));
        }

        [Fact]
        public void TasksLoaderRegistersAndRunsTheMonitor()
        {
            // Load registers a LatchTaskMonitor in ObjectFactory, which the test resolves and adds
            // a task to before Start.
            var loader = new TasksLoader();
            loader.Load();
            var monitor = ObjectFactory.Resolve<LatchTaskMonitor>();
            monitor.AddTask("door", () => true, mode: LatchMode.AND);
            loader.Start();
            // The loader's monitor polls every 5 s.
            TestApp.WaitUntil(() => monitor.GetResult("door") == 1, 6000);
            loader.Unload();
        }
    }
}

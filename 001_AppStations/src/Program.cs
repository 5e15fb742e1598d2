/*
 * Runs the station program as a console process. Main routes two quit sources into QuitSignal,
 * calls Start, blocks until the signal is set, then calls Stop and returns 0. Start loads three
 * modules and sets up the process runtime's token manager, station manager and hub control. It
 * then registers a machine board whose commands forward to the hub, starts the loaders and the
 * scheduler, and adds two stations before resetting and starting them. Stop halts the stations,
 * then the scheduler, then stops and unloads each loader. Loaders and QuitSignal are the state
 * these calls share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using App.Stations.Primary;
using App.Stations.Secondary;
using BRARAVEL.Api;
using BRARAVEL.Api.Client.Access;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Core.Scheduler;
using BRARAVEL.Api.Machine.Control;
using BRARAVEL.Api.Motion;
using BRARAVEL.Api.Process;
using BRARAVEL.Api.Process.Flows;
using BRARAVEL.Api.Process.Stations;
using BRARAVEL.Api.Recipe;
using BRARAVEL.Core.Client;
using BRARAVEL.Core.Exceptions;
using BRARAVEL.Core.Machine;
using BRARAVEL.Core.Motion;
using BRARAVEL.Core.Process.Stations;
using BRARAVEL.Core.Recipe;
using BRARAVEL.Core.Scheduler;
using BRARAVEL.Core.Scheduler.Jobs;
using BRARAVEL.Core.Tasks;

namespace App.Stations
{
    /// <summary>
    /// 工站程序入口：加载 Core 模块，组装运行时与两个工站，复位并启动，直到输入关闭或 Ctrl+C 后停止
    /// </summary>
    public static class Program
    {
        private static readonly ILogger log = LogFactory.Get();

        /// <summary>
        /// 停止、暂停工站时等待的超时（毫秒）
        /// </summary>
        public static int StationTimeout { get; set; } = 5000;

        /// <summary>
        /// Filled by Start in load order and emptied by Stop. Start creates new loader instances
        /// each time, so a second Start after Stop does not reuse old ones.
        /// </summary>
        public static List<Loader> Loaders { get; } = new List<Loader>();

        /// <summary>
        /// 收到退出请求（Quit、输入关闭、Ctrl+C）时置位
        /// </summary>
        public static ManualResetEventSlim QuitSignal { get; } = new ManualResetEventSlim(false);

        public static int Main(string[] args)
        {
            // Ctrl+C only requests a quit here, so Stop still runs before the process ends.
            Console.CancelKeyPress += (s, e) =>
            {
                // Cancelling the event keeps the process alive until Main has finished Stop.
                e.Cancel = true;
                QuitSignal.Set();
            };
            // Drains standard input line by line. End of input, when ReadLine returns null, counts
            // as a quit request. As a background thread it does not keep the process alive after
            // Main returns.
            new Thread(() =>
            {
                while (Console.In.ReadLine() != null) { }
                QuitSignal.Set();
            }) { IsBackground = true }.Start();

            Start();
            // Blocks until Ctrl+C, end of input or the board's QuitAction sets the signal.
            QuitSignal.Wait();
            Stop();
            return 0;
        }

        public static void Start()
        {
            GlobalTimer.GetInstance().Start();
            // Each loader is loaded and recorded before the next one. Stop walks the same list in
            // the same order.
            foreach (var loader in new Loader[] { new TasksLoader(), new ExceptionLoader(), new SchedulerLoader() })
            {
                loader.Load();
                Loaders.Add(loader);
                log.Info($"{loader.Name} 已加载");
            }

            var runtime = ProcessRuntime.GetInstance();
            runtime.TokenManager = ObjectFactory.Resolve<TaskTokenManager>();
            runtime.Manager = new StationManagerDefault();
            // The hub wraps the manager created on the line above, and AddStation later adds
            // stations to that same manager.
            runtime.Control = new StationHubControlDefault(runtime.Manager);

            var hub = runtime.Control;
            // Pause and stop read StationTimeout each time the lambda runs, so a later change to
            // StationTimeout applies to board commands too. PauseOneAction passes the station id
            // straight to the hub.
            var board = new MachineBoardControlDefault
            {
                StartAction = hub.StartAll,
                ResetAction = hub.ResetAll,
                PauseAction = () => hub.PauseAll(StationTimeout),
                PauseOneAction = id => hub.Pause(id, StationTimeout),
                ResumeAction = hub.ResumeAll,
                StopAction = () => hub.StopAll(StationTimeout),
                QuitAction = QuitSignal.Set
            };
            // Set after the initializer because board cannot be referenced inside its own object
            // initializer. Clearing only resets the alarm flag.
            board.ClearAction = () => board.IsAlarm = false;
            ObjectFactory.Register<IMachineBoardControl>(board);
            ObjectFactory.Register<MotionCacher>(new MotionCacherDefault());
            ObjectFactory.Register<RecipeCacher>(new RecipeCacherDefault());
            ObjectFactory.Register<IClientRoleAccesser>(new ClientRoleAccesserDefault());

            foreach (var loader in Loaders)
                loader.Start();

            // The log line lists each saved job with its cron expression and last fire time before
            // the light scheduler is initialised.
            var scheduler = ObjectFactory.Resolve<SchedulerCacher>();
            log.Info($"[调度中心] 已保存的任务配置: {string.Join(", ", scheduler.SchedulerJobs.Select(j => $"{j.JobKey}({j.CronExpression}, 上次执行 {j.LastFireTime:yyyy-MM-dd HH:mm:ss})"))}");
            scheduler.InitializeLightScheduler();
            // Both jobs are registered before scheduler.Start runs.
            scheduler.RegisterJob(new LogCleanJob());
            scheduler.RegisterJob(new DiskMonitorJob());
            scheduler.Start();

            // These ids are the ones PauseOneAction receives. Each station starts with an empty
            // flow dictionary and its own control.
            AddStation(1, "NBFM", new EmptyStationControl());
            AddStation(2, "WeightMeasurement", new BypassStationControl());

            // Stations are reset before they are started.
            hub.ResetAll();
            log.Info("工站已复位");
            hub.StartAll();
            log.Info("工站已启动");
        }

        public static void Stop()
        {
            // Stations are stopped first, waiting at most StationTimeout, before the scheduler and
            // loaders are torn down.
            ProcessRuntime.GetInstance().Control.StopAll(StationTimeout);
            log.Info("工站已停止");
            ObjectFactory.Resolve<SchedulerCacher>().Stop();
            // Each loader is stopped and then unloaded in the order it was loaded, and the list is
            // cleared at the end.
            foreach (var loader in Loaders)
            {
                loader.Stop();
                loader.Unload();
                log.Info($"{loader.Name} 已卸载");
            }
            Loaders.Clear();
        }

        private static void AddStation(int id, string name, IStationControl control)
        {
            // Links station and control in both directions before handing the station to the
            // manager, so runtime.Manager must already be set.
            var station = new Station
            {
                Id = id,
                Name = name,
                Flows = new Dictionary<string, StepFlow>(),
                Control = control
            };
            control.Station = station;
            ProcessRuntime.GetInstance().Manager.Add(station);
        }
    }
}

/*
 * Runs one station. Start hands the currently active flow to a new StepFlowRunner bound to the
 * station's task token and executes it on a separate task. Pause, Resume and Stop forward signals
 * to that runner and to the station's Action. Pause and Stop only signal; WaitPause and WaitStop
 * block and then update Station.Runtime.Status, so callers pair each signal with its wait.
 */
using System;
using System.Threading.Tasks;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process;
using BRARAVEL.Api.Process.Actions;
using BRARAVEL.Api.Process.Config;
using BRARAVEL.Api.Process.Stations;
using BRARAVEL.Core.Exceptions;
using BRARAVEL.Core.Process.Flows;

namespace BRARAVEL.Core.Process.Stations
{
    /// <summary>
    /// 站点控制基类：复位、激活流程、启动（在工作线程上运行激活的流程）、暂停、恢复、停止。
    /// 复位或启动失败时以 ProcessException 经 ExceptionWrapper 抛出。
    /// 站点状态跟随令牌：令牌仍在暂停中时不回到 Auto。
    /// </summary>
    public class StationControlBase : IStationControl
    {
        private static readonly ILogger log = LogFactory.Get(LogFactory.LogCategory.ProcessLogger);

        /// <summary>
        /// Begins as a finished task, so the first Start passes its busy check and WaitPause and
        /// WaitStop can inspect it before any run.
        /// </summary>
        private Task worker = Task.CompletedTask;

        public IAction Action { get; set; }

        public Station Station { get; set; }

        /// <summary>
        /// 重置站点
        /// </summary>
        public virtual void Reset()
        {
            try
            {
                // Runs before the flags are set, so if the Action's reset throws, ResetDone and
                // Status keep their old values.
                Action?.Reset();
                Station.Runtime.ResetDone = true;
                Station.Runtime.Status = StationStatus.Idle;
                log.Info($"[{Station.Name}] 复位完成");
            }
            catch (Exception ex)
            {
                Raise(ProcessException.Reset_Fail, $"复位失败: {ex.Message}");
            }
        }

        /// <summary>
        /// 激活流程
        /// </summary>
        public virtual void Active(string flowName)
        {
            var active = Station.Flows[flowName];
            // The flags are rewritten so that only flows whose Name equals flowName stay marked
            // active.
            foreach (var flow in Station.Flows.Values)
                flow.IsActived = flow.Name == flowName;
            Station.Runtime.ActiveFlow = active;
        }

        /// <summary>
        /// 启动站点：重启站点令牌，在工作线程上运行激活的流程，流程结束后回到 Idle。
        /// 工作线程未结束时只记录警告。
        /// </summary>
        public virtual void Start()
        {
            if (!worker.IsCompleted)
            {
                log.Warn($"[{Station.Name}] 正在运行, 不能重复启动");
                return;
            }
            try
            {
                var runtime = Station.Runtime;
                // There is one token per station Id, reused and restarted on each Start. It and
                // the new runner are stored on the runtime before the worker starts, so a Pause or
                // Stop issued right after Start reaches this run.
                var token = ProcessRuntime.GetInstance().TokenManager.GetOrCreate(Station.Id);
                token.Name = Station.Name;
                token.Restart();
                var runner = new StepFlowRunnerDefault { Station = Station, TaskToken = token };
                runtime.TaskToken = token;
                runtime.StepFlowRunner = runner;
                Action?.Start();
                runtime.Status = StationStatus.Auto;
                // The flow is captured now, so a later Active call does not change this run. With
                // no active flow, the worker does nothing and Status drops from Auto straight back
                // to Idle.
                var flow = runtime.ActiveFlow;
                log.Info($"[{Station.Name}] 启动, 流程: {flow?.Name ?? "无"}");
                worker = new Task(() =>
                {
                    try
                    {
                        if (flow != null) runner.Run(flow);
                    }
                    catch (Exception ex)
                    {
                        ExceptionWrapper.Throws(ex);
                    }
                    finally
                    {
                        runtime.Status = StationStatus.Idle;
                    }
                });
                worker.Start();
            }
            catch (Exception ex)
            {
                Raise(ProcessException.Start_Fail, $"启动失败: {ex.Message}");
            }
        }

        private void Raise(int type, string detail)
        {
            ExceptionWrapper.Throws(new ProcessException
            {
                Type = type,
                StationId = Station.Id,
                Detail = $"[{Station.Name}] {detail}",
                EncounterTime = DateTime.Now
            });
        }

        public virtual void Pause()
        {
            Station.Runtime.StepFlowRunner?.Pause();
            Action?.Pause();
        }

        public virtual void WaitPause(int timeout)
        {
            Station.Runtime.StepFlowRunner?.WaitPause(timeout);
            // A worker that has already ended set Idle in its finally block, and that status is
            // kept instead of Paused.
            if (!worker.IsCompleted)
                Station.Runtime.Status = StationStatus.Paused;
        }

        public virtual void Resume()
        {
            Station.Runtime.StepFlowRunner?.Resume();
            Action?.Resume();
            if (Station.Runtime.Status == StationStatus.Paused && Station.Runtime.TaskToken?.State == TaskTokenState.Running)
                Station.Runtime.Status = StationStatus.Auto;
        }

        public virtual void Stop()
        {
            Station.Runtime.StepFlowRunner?.Stop();
            Action?.Stop();
        }

        public virtual void WaitStop(int timeout)
        {
            // A stop raised on the worker itself (through ExceptionWrapper) does not wait for it.
            if (Task.CurrentId != worker.Id)
            {
                // The runner and the worker each wait up to timeout, so a stop can block about
                // twice as long, for example 10 s for a timeout of 5000 ms. Status becomes Idle
                // even when the worker outlives both waits.
                Station.Runtime.StepFlowRunner?.WaitStop(timeout);
                worker.Wait(timeout);
            }
            Station.Runtime.Status = StationStatus.Idle;
            log.Info($"[{Station.Name}] 已停止");
        }
    }
}

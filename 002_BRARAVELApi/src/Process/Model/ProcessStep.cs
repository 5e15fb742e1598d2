/*
 * A unit of station work: Actions holds the work, with optional prepare, alarm, stop,
 * emergency-stop, pause and resume callbacks, and the Do methods run these while setting InAction,
 * IsStoped and IsSuspend. Station status calls are forwarded to the owning ProcessStation, which
 * must be set before they are used, and before DoActions, DoDefaults and DoAlarms, whose logs read
 * its Id. Steps compare equal by Id alone.
 */
using System;
using System.Collections.Generic;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Motion.Model;
using System.Diagnostics;
using System.Threading;

namespace BRARAVEL.Api.Process.Model
{
    /// <summary>
    /// 特定的处理步骤：配置动作方法+点位
    /// </summary>
    public class ProcessStep
    {
        protected static readonly ILogger log = LogFactory.Get();

        public int Id { get; set; }

        public string Name { get; set; }

        public bool InAction { get; set; }

        #region # 对接Station相关
        /// <summary>
        /// 当前步骤对象所属工序实例
        /// </summary>
        public ProcessStation ProcessStation { get; set; }

        /// <summary>
        /// These forward unchanged; the remove and clear wrappers do not expose toStorage, so they
        /// never touch storage.
        /// </summary>
        public int GetStationStatus(int matType, int stationId = -1, bool fromStorage = false) => ProcessStation.GetStationStatus(matType, stationId, fromStorage);
        public bool CheckStationStatus(int matType, int stationId, int[] statusVals) => ProcessStation.CheckStationStatus(matType, stationId, statusVals);
        public void SetStationStatus(int matType, int status, int stationId = -1, bool toStorage = false) => ProcessStation.SetStationStatus(matType, status, stationId, toStorage);
        public void RemoveStationStatus(int matType, int stationId = -1) => ProcessStation.RemoveStationStatus(matType, stationId);
        public void ClearStationStatus(int stationId = -1) => ProcessStation.ClearStationStatus(stationId);

        public void UpdateRunningStep()
        {
            // Records this step as its station's current step, replacing any earlier entry for
            // that station id.
            ProcessStation.ProcessStationManager.runningSteps[ProcessStation.Id] = this;
        }
        #endregion

        /// <summary>
        /// 是否需要跳过条件判定
        /// </summary>
        public bool SkipCndOnce { get; set; }

        public bool First { get; set; }

        /// <summary>
        /// 加载INPUT的步骤
        /// </summary>
        public Func<bool> ActionCnd { get; set; }

        /// <summary>
        /// 步骤执行逻辑
        /// </summary>
        public Action Actions { get; set; }

        /// <summary>
        /// 超时时间(-1 default infinite, 0 nodelay reach, >0 use) / millis
        /// </summary>
        [Obsolete("此属性已暂时废弃")]
        public int Timeout { get; set; } = -1;

        /// <summary>
        /// 超时动作
        /// </summary>
        [Obsolete("此属性已暂时废弃")]
        public Action Defaults { get; set; }

        // callback mechinism 
        public Action OnPrepare { get; set; }

        /// <summary>
        /// 告警判断条件
        /// </summary>
        public Func<bool> AlarmCnd { get; set; }

        /// <summary>
        /// 报警动作
        /// </summary>
        public Action Alarms { get; set; }

        public string StepCode { get; set; }

        public List<DioCnd> TriggerDiCnds { get; set; } = new List<DioCnd>();

        public List<AxisCnd> TriggerAxisCnds { get; set; } = new List<AxisCnd>();

        public List<DioCnd> AlarmDiCnds { get; set; } = new List<DioCnd>();

        public List<AxisCnd> AlarmAxisCnds { get; set; } = new List<AxisCnd>();

        public int TestDelay { get; set; }

        public bool AutoMode { get; set; } = true;

        public bool IsEnabled { get; set; } = true;

        public bool IsSuspend { get; set; }

        public bool IsStoped { get; set; }

        /// <summary>
        /// 工序执行进度以及覆盖顺序
        /// </summary>
        public int Seq { get; set; }

        public long StartTicks { get; set; }

        public int CheckCount { get; set; }

        public ProcessStep()
        {
        }

        public ProcessStep(ProcessStation processStation) : this()
        {
            ProcessStation = processStation;
        }

        /// <summary>
        /// Clears only the stop, pause and in-action flags; Seq, StartTicks and CheckCount keep
        /// their values.
        /// </summary>
        public void Reset()
        {
            IsStoped = false;
            IsSuspend = false;
            InAction = false;
        }

        public void WaitingFor(Func<bool> cnd, Action onTimeout = null, int timeout = 60000, int period = 100)
        {
            // Makes one more check than timeout/period: with 60000 and 100 the predicate runs up
            // to 601 times, each failure followed by a sleep, for about 60.1 s in all before
            // onTimeout runs. period must be non-zero, because timeout is divided by it.
            int cnt = timeout / period + 1;
            for (int i = 0; i < cnt; i++)
            {
                if (cnd()) return;
                Thread.Sleep(period);
            }
            onTimeout?.Invoke();
        }


        public void DoActions()
        {
            var waitCostMillisecond = 0d;
            if (StartTicks > 0)
            {
                // Ticks are 100 ns, so there are 10,000 per millisecond: a StartTicks 25,000,000
                // ticks ago gives 2500 ms. A StartTicks of 0 reports 0.
                waitCostMillisecond = (DateTime.Now.Ticks - StartTicks) / (double)TimeSpan.TicksPerMillisecond;
            }
            log.Debug($"任务[{ProcessStation.Id}-{Id}:{Name}]动作开始... 等待用时: {waitCostMillisecond}");
            var sw = Stopwatch.StartNew();
            // Trigger conditions are reset before the action runs.
            foreach (var trigger in TriggerDiCnds)
            {
                trigger.Reset();
            }
            InAction = true;
            // If Actions throws, InAction stays true and the completion log is skipped.
            Actions?.Invoke();
            InAction = false;
            sw.Stop();
            log.Debug($"任务[{ProcessStation.Id}-{Id}:{Name}]动作完成, 运行用时: {sw.Elapsed.TotalMilliseconds}");
        }

        /// <summary>
        /// Runs no callback: it only logs the timeout and toggles InAction.
        /// </summary>
        public void DoDefaults()
        {
            log.Debug($"任务[{ProcessStation.Id}-{Id}:{Name}]等待超时...");
            InAction = true;
            InAction = false;
            log.Debug($"任务[{ProcessStation.Id}-{Id}:{Name}]超时处理完成");
        }

        /// <summary>
        /// Works like DoActions but runs Alarms instead and records no timing.
        /// </summary>
        public void DoAlarms()
        {
            log.Debug($"任务[{ProcessStation.Id}-{Id}:{Name}]告警开始...");
            foreach (var trigger in TriggerDiCnds)
            {
                trigger.Reset();
            }
            InAction = true;
            Alarms?.Invoke();
            InAction = false;
            log.Debug($"任务[{ProcessStation.Id}-{Id}:{Name}]告警处理完成");
        }

        public Action OnStop { get; set; }

        public void DoStop()
        {
            // IsStoped is set before OnStop runs, and InAction is cleared after it.
            IsStoped = true;
            OnStop?.Invoke();
            InAction = false;
        }

        public Action OnEmgStop { get; set; }

        /// <summary>
        /// Unlike DoStop, this leaves InAction as it is.
        /// </summary>
        public void DoEmgStop()
        {
            IsStoped = true;
            OnEmgStop?.Invoke();
        }

        public Action OnPause { get; set; }

        /// <summary>
        /// Sets IsSuspend before OnPause runs; DoResume clears it before OnResume.
        /// </summary>
        public void DoPause()
        {
            IsSuspend = true;
            OnPause?.Invoke();
        }

        public Action OnResume { get; set; }
        public void DoResume()
        {
            IsSuspend = false;
            // Resuming restarts the wait clock that DoActions reports from.
            StartTicks = DateTime.Now.Ticks;
            OnResume?.Invoke();
        }

        public override bool Equals(object obj)
        {
            var o = obj as ProcessStep;
            // Equality uses Id only, so two steps with the same Id match even when they belong to
            // different stations.
            return o != null && Id == o.Id;
        }

        public override int GetHashCode()
        {
            // The hash depends only on Id, matching Equals.
            return 2108858624 + Id.GetHashCode();
        }
    }
}

/*
 * Abstract registry and controller for stations: processStations holds every added station by Id,
 * runningStations tracks those started through Start(int) and not yet stopped, and runningSteps
 * records the current ProcessStep for each station. Bulk operations and alarm handling are left to
 * subclasses, while the per-station methods look the station up and forward the call to it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Process.Coord;
using BRARAVEL.Api.Motion.Control;

namespace BRARAVEL.Api.Process.Model
{
    public abstract class ProcessStationManager
    {
        protected static readonly ILogger log = LogFactory.Get();

        public readonly Dictionary<int, ProcessStation> processStations = new Dictionary<int, ProcessStation>();

        public readonly Dictionary<int, ProcessStation> runningStations = new Dictionary<int, ProcessStation>();

        /// <summary>
        /// Written by ProcessStep.UpdateRunningStep with one entry per station id, each write
        /// replacing the last.
        /// </summary>
        public readonly ConcurrentDictionary<int, ProcessStep> runningSteps = new ConcurrentDictionary<int, ProcessStep>();

        /// <summary>
        /// 所有任务状态
        /// </summary>
        /// <returns></returns>
        public abstract bool IsIdle();

        /// <summary>
        /// 启动所有任务
        /// </summary>
        public abstract void StartAll();

        /// <summary>
        /// 复位所有任务
        /// </summary>
        public abstract void ResetAll();

        /// <summary>
        /// 停止所有任务
        /// </summary>
        public abstract void StopAll(bool hasAction = false);

        /// <summary>
        /// 暂停所有任务
        /// </summary>
        public abstract void PauseAll();

        /// <summary>
        /// 恢复所有任务
        /// </summary>
        public abstract void ResumeAll();

        /// <summary>
        /// 结束所有任务Loop
        /// </summary>
        public abstract void RestoreAll();

        /// <summary>
        /// 报警&暂停所有任务
        /// </summary>
        public abstract void AlarmPause(bool reqBuzzerOn = true);
        public abstract void AlarmOnly(bool reqBuzzerOn = true);
        /// <summary>
        /// 关闭报警
        /// </summary>
        public abstract void CloseAlarm();

        public virtual ProcessStation Get(int stationId)
        {
            // Throws KeyNotFoundException for an id that was never added.
            return processStations[stationId];
        }

        public virtual void Add(ProcessStation processStation)
        {
            // A repeated station Id makes Dictionary.Add throw ArgumentException.
            processStations.Add(processStation.Id, processStation);
        }

        public bool CheckStationsCancelled(int[] stationIds)
        {
            // ORs the cancel state of every id without stopping early; an empty array gives false.
            var result = false;
            foreach (var stationId in stationIds)
            {
                result |= TaskTokener.IsCancelled(stationId);
            }
            return result;
        }

        #region 单项控制

        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="stationId"></param>
        public virtual void Start(int stationId)
        {
            if (!runningStations.ContainsKey(stationId))
            {
                // The lookup runs before registration, so an unknown id throws and nothing is
                // recorded as running.
                var s = Get(stationId);
                runningStations.Add(stationId, s);
                s.Start();
            }
            else
            {    
                // A second Start for a running station only logs a warning; the station's Start is
                // not called.
                log.Warn($"Station[{stationId}] Is Actived, Start Failed");
            }
        }

        /// <summary>
        /// 重置任务
        /// </summary>
        /// <param name="stationId"></param>
        public virtual void Reset(int stationId)
        {
            // ResetResult goes to 0 only after the station's Reset returns; if Reset throws, the
            // value stays as it was.
            Get(stationId).Reset();
            Get(stationId).ResetResult = 0;
        }

        /// <summary>
        /// 停止任务
        /// </summary>
        /// <param name="stationId"></param>
        public virtual void Stop(int stationId, bool hasAction = false)
        {
            log.Debug($"Ready Remove stationId: {stationId},Exist:{(runningStations.ContainsKey(stationId) ? true : false)}");
            // The station leaves runningStations before its Stop runs, so Start(stationId) can
            // register it again afterwards.
            runningStations.Remove(stationId);
            log.Debug($"After Remove stationId: {stationId},Exist:{(runningStations.ContainsKey(stationId) ? true : false)}");
            Get(stationId).Stop(hasAction);
            runningStations.Remove(stationId);
        }

        /// <summary>
        /// 暂停任务
        /// </summary>
        /// <param name="stationId"></param>
        public virtual void Pause(int stationId)
        {
            // Pause and Resume go straight to the station and leave runningStations unchanged.
            Get(stationId).Pause();
        }

        /// <summary>
        /// 恢复任务
        /// </summary>
        /// <param name="stationId"></param>
        public virtual void Resume(int stationId)
        {
            Get(stationId).Resume();
        }

        #endregion
    }
}

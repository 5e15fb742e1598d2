/*
 * Base for a process station: it keeps two concurrent caches, material statuses keyed by an int
 * material type and arbitrary data keyed by string, and controls its task through TaskTokener
 * keyed by its Id. Every cache method takes a station id, where -1 means this station and any
 * other id is looked up through ProcessStationManager, so one station can read or write another
 * station's cache. Optional flags mirror a change to ProcessStorage or load a key from it first.
 * Start, Stop, Pause, Resume, Reset and Restore each pair a TaskTokener call with the matching
 * callback.
 */
using System;
using System.Collections.Concurrent;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process.Coord;
using BRARAVEL.Api.Motion.Control;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Model
{
    public abstract class ProcessStation
    {
        protected static readonly ILogger log=LogFactory.Get();

        /// <summary>
        /// Obtained from ObjectFactory.Create on every access rather than stored.
        /// </summary>
        protected virtual ProcessStorage ProcessStorage => ObjectFactory.Create<ProcessStorage>();

        #region #.2 消息管道
        public CoordMessagePipe CoordMessagePipe { get; set; }
        #endregion

        public ProcessStationManager ProcessStationManager { get; set; }

        protected virtual IMotionControl MotionControl => ObjectFactory.Resolve<IMotionControl>();

        #region #.2 状态键值对缓存，站位与工序,载台..
        /// <summary>
        /// Maps material type to status value; a missing type reads as 0.
        /// </summary>
        public ConcurrentDictionary<int, int> MatStatuses { get; set; } = new ConcurrentDictionary<int, int>();

        public ConcurrentDictionary<string, object> DataMapping { get; set; } = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Starts at -1; ProcessStationManager.Reset sets it to 0 after calling Reset.
        /// </summary>
        public int ResetResult { get; set; } = -1;
        #endregion

        #region #.3 Data控制方法
        /// <summary>
        /// 查询缓存数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual T GetData<T>(string key, int stationId = -1, bool fromStorage = false)
        {
            // With fromStorage set, the key is loaded from storage into the target station's cache
            // before it is read.
            var processStation = GetProcessStation(stationId);
            if (fromStorage)
                ProcessStorage.LoadStationData(processStation, new[] { key });

            // A missing key or a null value yields default(T); a value of another type throws
            // InvalidCastException at the cast.
            if ((processStation.DataMapping.ContainsKey(key)))
            {
                if (processStation.DataMapping[key] != null)
                {
                    var v = (T)processStation.DataMapping[key];
                    return v;
                }
            }
            return default(T);
        }

        /// <summary>
        /// 取走值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual T TakeData<T>(string key, int stationId = -1)
        {
            var processStation = GetProcessStation(stationId);
            if (processStation.DataMapping.ContainsKey(key))
            {
                if (processStation.DataMapping[key] != null)
                {
                    var v = (T)processStation.DataMapping[key];
                    // The entry is removed only after a successful cast, so a wrong T leaves the
                    // value in place.
                    processStation.DataMapping.TryRemove(key, out var _);
                    return v;
                }
            }
            // Reached for a missing key and also for a key whose value is null.
            throw new KeyNotFoundException($"TakeData Failed, can't find key[{key}] from station[{processStation.Id}]");
        }

        /// <summary>
        /// 设置缓存数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public virtual void SetData(string key, object value, int stationId = -1, bool toStorage = false)
        {
            var processStation = GetProcessStation(stationId);
            // Overwrites any existing value without comparing it.
            processStation.DataMapping.AddOrUpdate(key, value, (k, oldValue) => { return value; });
            // -1 is replaced by this station's Id only for the log line; the cache was already
            // chosen above.
            if (stationId == -1)
                stationId = Id;
            log.Debug($"Set Station[{stationId}] Data , key: {key}, value: {value}");
            if (toStorage)
            {
                // Storage is written after the cache, and only for this key.
                ProcessStorage.SaveStationData(processStation, new[] { key }, true);
            }
        }

        /// <summary>
        /// 删除缓存数据
        /// </summary>
        /// <param name="key"></param>
        public virtual void RemoveData(string key, int stationId = -1, bool toStorage = false)
        {
            var processStation = GetProcessStation(stationId);
            var result = processStation.DataMapping.TryRemove(key, out var _);
            // The storage delete runs only when the key was actually in the cache.
            if (result && toStorage)
                ProcessStorage.DeleteStationData(processStation, new[] { key });
        }

        /// <summary>
        /// 清空缓存数据
        /// </summary>
        public void ClearData(int stationId = -1, bool toStorage = false)
        {
            // Clears the cache first, then, with toStorage set, asks storage to delete all data
            // for the station.
            var processStation = GetProcessStation(stationId);
            processStation.DataMapping.Clear();
            if (toStorage)
                ProcessStorage.DeleteStationDataAll(processStation);
        }
        #endregion

        private ProcessStation GetProcessStation(int stationId = -1)
        {
            // -1 resolves to this instance; other ids need ProcessStationManager to be set, and
            // its base Get throws KeyNotFoundException for an unregistered id before the null
            // check is reached.
            var processStation = stationId == -1 ? this : ProcessStationManager.Get(stationId);
            if (processStation == null)
                throw new ArgumentNullException($"Cannot Find stationId[{stationId}] Object");
            return processStation;
        }

        public virtual bool CheckTaskCancelled(Action onCancel = null)
        {
            // Marks a wait point for this station's id before asking TaskTokener whether it is
            // cancelled; onCancel runs only when it is.
            TaskTokener.SetWaitPoint(Id);
            if (TaskTokener.IsCancelled(Id))
            {
                onCancel?.Invoke();
                return true;
            }
            return false;
        }

        #region #.3 站位方法,Mat-Status control methods
        /// <summary>
        /// 查询站位数据
        /// </summary>
        /// <param name="matType"></param>
        /// <returns></returns>
        public int GetStationStatus(int matType, int stationId = -1, bool fromStorage = false)
        {
            var processStation = GetProcessStation(stationId);
            if (fromStorage)
                ProcessStorage.LoadStationStatus(processStation, new[] { matType }, true);

            // TryGetValue leaves v at 0 when the type is absent, so an absent type and a status of
            // 0 look the same.
            processStation.MatStatuses.TryGetValue(matType, out var v);

            return v;
        }

        /// <summary>
        /// True when the current status equals any listed value: with status 2 and values {1, 2} it
        /// returns true at the second value. An empty array gives false, and listing 0 also matches
        /// a type with no entry. stationId has no default here, so pass -1 for this station.
        /// </summary>
        public bool CheckStationStatus(int matType, int stationId, int[] statusVals)
        {
            var currVal = GetStationStatus(matType, stationId);

            var retVal = false;
            foreach (var statusVal in statusVals)
            {
                if (statusVal == currVal) return true;
            }

            return retVal;
        }


        /// <summary>
        /// 设置站位值
        /// </summary>
        /// <param name="matType"></param>
        /// <param name="status"></param>
        public void SetStationStatus(int matType, int status, int stationId = -1, bool toStorage = false)
        {
            var processStation = GetProcessStation(stationId);
            // AddOrUpdate returns the stored value, which the log compares with the requested
            // status.
            var v = processStation.MatStatuses.AddOrUpdate(matType, status, (key, oldValue) => { return status; });
            if (stationId == -1)
                stationId = Id;
            log.Debug($"Set Station[{stationId}] Status, matType: {matType}, status check: {status == v}, val: (expected:{status}, actual:{v})");
            if (toStorage)
            {
                ProcessStorage.SaveStationStatus(processStation, new[] { matType }, true);
            }
        }

        /// <summary>
        /// 删除站位值
        /// </summary>
        /// <param name="matType"></param>
        public void RemoveStationStatus(int matType, int stationId = -1, bool toStorage = false)
        {
            var processStation = GetProcessStation(stationId);
            // Same rule as RemoveData: storage is touched only if the status was in the cache.
            var result = processStation.MatStatuses.TryRemove(matType, out _);
            if (result && toStorage)
                ProcessStorage.DeleteStationStatus(processStation, new[] { matType });
        }

        /// <summary>
        /// 清空站位
        /// </summary>
        public void ClearStationStatus(int stationId = -1, bool toStorage = false)
        {
            var processStation = GetProcessStation(stationId);
            processStation.MatStatuses.Clear();
            if (toStorage)
                ProcessStorage.DeleteStationStatusAll(processStation);
        }
        #endregion

        public int Id { get; set; }

        public string Name { get; set; }

        #region # 触发方法
        public Action OnReset { get; set; }

        public Action OnStart { get; set; }

        public Action OnStop { get; set; }

        public Action OnPause { get; set; }

        public Action OnResume { get; set; }

        public Action OnRestore { get; set; }

        public Action Onload { get; set; }

        public Action OnReady { get; set; }

        public Action OnUnload { get; set; }

        public Action OnExit { get; set; }
        #endregion

        public bool IsIdle { get; set; }

        public Func<bool> SafeChecker { get; set; }

        public int RunStatus { get; set; }

        public short StationIndex { get; set; }

        #region # 任务工序/控制
        /// <summary>
        /// Registers the station id with TaskTokener before OnStart runs.
        /// </summary>
        public virtual void Start()
        {
            TaskTokener.Add(Id);
            OnStart?.Invoke();
        }

        /// <summary>
        /// OnStop runs only when hasAction is true; the token is stopped either way.
        /// </summary>
        public virtual void Stop(bool hasAction = false)
        {
            TaskTokener.Stop(Id);
            if (hasAction)
                OnStop?.Invoke();
        }

        /// <summary>
        /// Registers the id exactly as Start does, then runs OnReset instead of OnStart.
        /// </summary>
        public virtual void Reset()
        {
            TaskTokener.Add(Id);
            OnReset?.Invoke();
        }

        public virtual void Pause()
        {
            TaskTokener.Pause(Id);
            OnPause?.Invoke();
        }

        /// <summary>
        /// The callback runs before the token is resumed, the reverse of Pause, where the token is
        /// paused before OnPause.
        /// </summary>
        public virtual void Resume()
        {
            OnResume?.Invoke();
            TaskTokener.Resume(Id);
        }

        public virtual void Restore()
        {
            // OnRestore runs before the id is added back to TaskTokener.
            OnRestore?.Invoke();
            TaskTokener.Add(Id);
        }

        #endregion
    }
}

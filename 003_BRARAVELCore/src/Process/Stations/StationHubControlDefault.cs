/*
 * Fans station commands out through the IStationManager. The All calls walk the stations in
 * ascending Id order, because GetAll sorts them by Id.
 */
using BRARAVEL.Api.Process.Stations;

namespace BRARAVEL.Core.Process.Stations
{
    /// <summary>
    /// 站点总控：每个调用转发给站点的 Control，All 系列转发给所有站点
    /// </summary>
    public class StationHubControlDefault : IStationHubControl
    {
        private readonly IStationManager manager;

        public StationHubControlDefault(IStationManager manager)
        {
            this.manager = manager;
        }

        public void StartAll()
        {
            foreach (var station in manager.GetAll()) station.Control.Start();
        }

        /// <summary>
        /// Get returns null for an unknown Id, so this and the other single-station calls then
        /// throw NullReferenceException.
        /// </summary>
        public void Start(int stationId) => manager.Get(stationId).Control.Start();

        /// <summary>
        /// 先向所有站点发出停止信号，再逐个等待
        /// </summary>
        public void StopAll(int timeout)
        {
            // Signalling every station before waiting lets them wind down in parallel. The waits
            // still run one after another, each up to twice timeout, so with three stations and
            // 1000 ms the worst case is about 6 s.
            foreach (var station in manager.GetAll()) station.Control.Stop();
            foreach (var station in manager.GetAll()) station.Control.WaitStop(timeout);
        }

        public void Stop(int stationId, int timeout)
        {
            var control = manager.Get(stationId).Control;
            control.Stop();
            control.WaitStop(timeout);
        }

        public void PauseAll(int timeout)
        {
            foreach (var station in manager.GetAll()) station.Control.Pause();
            foreach (var station in manager.GetAll()) station.Control.WaitPause(timeout);
        }

        public void Pause(int stationId, int timeout)
        {
            var control = manager.Get(stationId).Control;
            control.Pause();
            control.WaitPause(timeout);
        }

        public void ResumeAll()
        {
            foreach (var station in manager.GetAll()) station.Control.Resume();
        }

        public void Resume(int stationId) => manager.Get(stationId).Control.Resume();

        public void ResetAll()
        {
            foreach (var station in manager.GetAll()) station.Control.Reset();
        }

        public void Reset(int stationId) => manager.Get(stationId).Control.Reset();
    }
}

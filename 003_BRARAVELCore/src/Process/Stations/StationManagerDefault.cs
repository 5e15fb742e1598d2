/*
 * Keeps stations in a concurrent map keyed by Id. Add replaces any station already stored under
 * that Id, and removing an unknown Id does nothing.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using BRARAVEL.Api.Process.Stations;

namespace BRARAVEL.Core.Process.Stations
{
    /// <summary>
    /// 站点管理：按站点 Id 保存站点，GetAll 按 Id 排序
    /// </summary>
    public class StationManagerDefault : IStationManager
    {
        private readonly ConcurrentDictionary<int, Station> stations = new ConcurrentDictionary<int, Station>();

        public void Add(Station station)
        {
            stations[station.Id] = station;
        }

        public void Remove(int stationId)
        {
            stations.TryRemove(stationId, out _);
        }

        /// <summary>
        /// 未知 Id 返回 null
        /// </summary>
        public Station Get(int stationId)
        {
            return stations.TryGetValue(stationId, out var station) ? station : null;
        }

        public List<Station> GetAll()
        {
            // Returns a new sorted list on each call, so callers can change it without touching
            // the stored map.
            return stations.Values.OrderBy(s => s.Id).ToList();
        }
    }
}

using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Stations
{
    public interface IStationManager
    {
        /// <summary>
        /// 增加工位
        /// </summary>
        /// <param name="station"></param>
        void Add(Station station);
        /// <summary>
        /// Removing a station id that is not registered is up to the implementation.
        /// </summary>
        void Remove(int stationId);
        /// <summary>
        /// 取工位对象
        /// </summary>
        /// <param name="stationId"></param>
        /// <returns></returns>
        Station Get(int stationId);
        /// <summary>
        /// 取工位对象集
        /// </summary>
        /// <returns></returns>
        List<Station> GetAll();
    }
}

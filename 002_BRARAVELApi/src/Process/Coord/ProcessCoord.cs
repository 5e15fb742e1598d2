using System;

namespace BRARAVEL.Api.Process.Coord
{
    /// <summary>
    /// 进程间同步协调接口
    /// </summary>
    public abstract class ProcessCoord
    {
        /// <summary>
        /// 请求同步
        /// </summary>
        public abstract void RequestCoord(int requesetStationId, string requestName, Action<bool> requestAction = null, Action quitAction = null);

        /// <summary>
        /// 服务同步
        /// </summary>
        public abstract void ServiceCoord(int[] serviceStationIds, string requestName, Func<bool> responseResult = null, Action acceptAction = null);
    }
}

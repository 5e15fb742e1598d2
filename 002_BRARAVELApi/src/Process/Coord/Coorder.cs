/*
 * Abstract coordinator tied to a request station. Register links a serving station to a set of
 * requesting station IDs under a service name, RequestCoord asks for a service with optional
 * request and quit callbacks, and ServiceCoord answers it with an optional result check and accept
 * callback.
 */
using BRARAVEL.Api.Process.Flow;
using BRARAVEL.Api.Process.Model;
using System;

namespace BRARAVEL.Api.Process.Coord
{
    public abstract class Coorder
    {
        public ProcessStation RequestStation { get; set; }

        public abstract void Register(ProcessStation serviceStation, int[] requsetStationIds, string serviceName);

        /// <summary>
        /// 流程内请求会商
        /// </summary>
        public abstract void RequestCoord(string serviceName, Action requestAction = null, Action quitAction = null);


        public abstract void ServiceCoord(string serviceName, Func<bool> responseResult = null, Action acceptAction = null);

    }
}

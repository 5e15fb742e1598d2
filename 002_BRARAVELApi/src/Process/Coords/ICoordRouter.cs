/*
 * Services register under a name. A station requests a named service with optional request and
 * quit actions, and the service side answers with an optional result check and accept action.
 */
using System;

namespace BRARAVEL.Api.Process.Coords
{
    public interface ICoordRouter
    {
        void Register(CoordService coordService);
        CoordService FindCoordService(string serviceName);

        void RequestCoord(int requestStationId, string serviceName, Action requestAction = null, Action quitAction = null);
        void ServiceCoord(string serviceName, Func<bool> responseResult = null, Action acceptAction = null);

        void Clear();
    }
}

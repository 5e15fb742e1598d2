/*
 * Requests a named host service and returns its result as T; the two methods match the two
 * HostServiceType values.
 */
using BRARAVEL.Api.Common.Tasks;

namespace BRARAVEL.Api.Process.Hosts
{
    public interface IHostRequest
    {
        T CallExecute<T>(string serviceName, object[] parameters = null, TaskToken taskToken = null);
        T WaitMonitor<T>(string serviceName, object[] parameters = null, TaskToken taskToken = null);
    }
}

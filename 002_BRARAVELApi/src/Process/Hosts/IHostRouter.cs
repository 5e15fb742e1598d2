/*
 * Routes messages to host services registered by name. Post sends a message, and WaitResponse
 * returns the reply for a request id, with a default timeout of -1. Start, Pause, Resume, Restart
 * and Stop control routing under a task token.
 */
using BRARAVEL.Api.Common.Tasks;

namespace BRARAVEL.Api.Process.Hosts
{
    public interface IHostRouter
    {
        void Register(HostService hostService);
        void Unregister(HostService hostService);
        HostService Get(string serviceName);

        void Pause();
        void Resume();
        void Post(HostMessage hostMessage);
        T WaitResponse<T>(string requestId, TaskToken taskToken, int timeout = -1);
        void Start(TaskToken taskToken);
        void Restart();
        void Stop();
    }
}

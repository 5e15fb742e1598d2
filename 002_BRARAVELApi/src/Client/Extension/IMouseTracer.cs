/*
 * Contract for starting a tracer with a period and timeout, and stopping it.
 */
namespace BRARAVEL.Api.Client.Extension
{
    public interface IMouseTracer
    {
        void Start(int period, int timeout);
        void Stop();
    }
}

/*
 * Proxy contract holding local and target hosts and ports, with a sized Listen and Close.
 */
namespace BRARAVEL.Api.Common.Tcp
{
    public interface ITcpProxy
    {
        void SetLocal(string localHost, int localPort);
        void SetTarget(string targetHost, int targetPort);
        void Listen(int size);
        void Close();
    }
}

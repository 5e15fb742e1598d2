/*
 * Registers clients by port with a timeout, and resolves a client by its port.
 */
namespace BRARAVEL.Api.Vision
{
    public interface IZalroDexClientControl
    {
        void Register(int port, int timeout);
        IZalroDexClient Resolve(int port);
    }
}

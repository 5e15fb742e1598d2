/*
 * Kinds of host service call; WaitMonitor follows CallExecute and so equals 1.
 */
namespace BRARAVEL.Api.Process.Hosts
{
    public enum HostServiceType : int
    {
        CallExecute = 0,
        WaitMonitor,
    }
}

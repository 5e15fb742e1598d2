/*
 * Host service holding a monitoring condition and a check interval, which is 0 unless set.
 */
using BRARAVEL.Api.Process.Cnds;

namespace BRARAVEL.Api.Process.Hosts
{
    public class HostMonitorService : HostService
    {
        public Cnd MonitorCnd { get; set; }
        public int Interval { get; set; }


    }
}

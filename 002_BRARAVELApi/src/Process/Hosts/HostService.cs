/*
 * Abstract base of host services: a name, the station id, request ids, a TaskToken and a Timeout
 * that starts at -1 unless set.
 */
using BRARAVEL.Api.Common.Tasks;

namespace BRARAVEL.Api.Process.Hosts
{
    public abstract class HostService
    {
        public string Name { get; set; }
        public int StationId { get; set; }
        public string[] RequestIds { get; set; }
        public TaskToken TaskToken { get; set; }
        public int Timeout { get; set; } = -1;

    }
}

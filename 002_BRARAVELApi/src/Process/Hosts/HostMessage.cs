/*
 * Request from the host to a station: a request id, the target station, the service name and type,
 * parameters and a timeout.
 */
namespace BRARAVEL.Api.Process.Hosts
{
    /// <summary>
    /// Host与站会话的数据体
    /// </summary>
    public class HostMessage
    {
        public string RequestId { get; set; }
        public int StationId { get; set; }
        public string ServiceName { get; set; }
        public HostServiceType HostServiceType { get; set; }
        public object[] Params { get; set; }
        public int Timeout { get; set; }

        public override string ToString()
        {
            // For ServiceName "Home" and StationId 3 this prints "[", the service type name, then
            // "]Service(Home) to (3)".
            return $"[{HostServiceType}]Service({ServiceName}) to ({StationId})";
        }
    }
}

/*
 * Data passed in a coordination session: a session id, sender and receiver station ids, a service
 * name and a message type.
 */
namespace BRARAVEL.Api.Process.Coords
{
    /// <summary>
    /// 描述协作会话传输的数据
    /// </summary>
    public class CoordMessage 
    {
        public string SessionId { get; set; }
        public int FromStationId { get; set; }
        public int ToStationId { get; set; }
        public string ServiceName { get; set; }
        public CoordMessageType MessageType { get; set; }

        public override string ToString()
        {
            // For FromStationId 1, ToStationId 2 and ServiceName "Load" this gives "from[1] to[2],
            // service:Load, type:" followed by the enum name; SessionId is left out.
            return $"from[{FromStationId}] to[{ToStationId}], service:{ServiceName}, type:{MessageType}";
        }
    }
}

/*
 * Describes one coordination message between two stations: it carries a session ID, the sender and
 * receiver station IDs, a service name and a message type. ToString gives the sender, receiver,
 * service and type, but not SessionId.
 */
namespace BRARAVEL.Api.Process.Coord
{
    public class CoordMessage
    {
        /// <summary>
        /// 消息的会话ID
        /// </summary>
        public long SessionId { get; set; }

        /// <summary>
        /// 消息的发送站ID
        /// </summary>
        public int FromStationId { get; set; }
        /// <summary>
        /// 消息的接收站ID
        /// </summary>
        public int ToStationId { get; set; }
        /// <summary>
        /// 协调的服务名
        /// </summary>
        public string ServiceName { get; set; }

        public CoordMessageType MessageType { get; set; }
        public override string ToString()
        {
            return $"from[{FromStationId}] to[{ToStationId}], service:{ServiceName}, type:{MessageType}";
        }
    }
}

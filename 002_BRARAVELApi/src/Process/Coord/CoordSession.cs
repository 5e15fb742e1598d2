/*
 * Holds one coordination between a requesting station and a serving station for a named service:
 * the callbacks each side supplies, the message pipe for each side, negotiation flags and an
 * overall state. Words records which negotiation steps have happened as bit flags, while State
 * holds a single outcome value. The two closing flags mark each side shutting down.
 */
using System;

namespace BRARAVEL.Api.Process.Coord
{
    /// <summary>
    /// 协调会话 对处理站数据协调过程的抽象
    /// </summary>
    public class CoordSession
    {
        /// <summary>
        /// 会话ID
        /// </summary>
        public long SessionId { get; set; }
        public int RequestStationId { get; set; }
        public int ServiceStationId { get; set; }
        public string ServiceName { get; set; }
        public Action RequestAction { get; set; }
        public Action QuitAction { get; set; }

        /// <summary>
        /// 服务站请求后响应结果的返回方法
        /// </summary>
        public Func<bool> ResponseResult { get; set; }

        public Action AcceptAction { get; set; }
        public CoordSessionWords Words { get; set; }
        public CoordSessionState State { get; set; }
        public CoordMessagePipe RequestMessagePipe { get; set; }
        /// <summary>
        /// 服务方消息管道
        /// </summary>
        public CoordMessagePipe ServiceMessagePipe { get; set; }

        /// <summary>
        /// 请求方即将关闭
        /// </summary>
        public bool RequsetClosing { get; set; }
        /// <summary>
        /// 服务方正在关闭
        /// </summary>
        public bool ServiceClosing { get; set; }
    }
    /// <summary>
    /// 协调过程中的会商动作
    /// 会商动作包括：设备动作，定制方法，或是两者的综合
    /// </summary>
    public enum CoordSessionWords : uint
    {
        None = 0,
        /// <summary>
        /// Each value is a distinct power of two, so several can be combined with bitwise OR, for
        /// example Request | Accepted gives 0x8000 + 0x4000 = 0xC000, and each can be tested on its
        /// own with a bitwise AND.
        /// </summary>
        Request = 1 << 15,
        Accepted = 1 << 14,
        Rejected = 1 << 13,
        RequestActionPassed = 1 << 12,
        RequestActionStarted = 1 << 11,
        RequestActionCompleted = 1 << 10,
        AcceptActionPassed = 1 << 9,
        AcceptActionStarted = 1 << 8,
        AcceptActionCompleted = 1 << 7,
        QuitActionPassed = 1 << 6,
        QuitActionStarted = 1 << 5,
        QuitActionCompleted = 1 << 4,
        Cancelled = 1 << 2,
        Timeout = 1 << 1,
        Faulted = 1 << 0,
    }

    /// <summary>
    /// Unlike Words, State holds only one value at a time; Cancelled, Timeout and Faulted match the
    /// Words flags of the same meaning.
    /// </summary>
    public enum CoordSessionState : ushort
    {
        None = 0,
        /// <summary>
        /// 活动中的、正常的
        /// </summary>
        Active = 1,
        /// <summary>
        /// 已完成的
        /// </summary>
        Completed = 2,
        /// <summary>
        /// 已取消的
        /// </summary>
        Cancelled = 3,
        /// <summary>
        /// 因超时而失败的
        /// </summary>
        Timeout = 4,
        /// <summary>
        /// 因异常而失败的
        /// </summary>
        Faulted = 5,
    }
}

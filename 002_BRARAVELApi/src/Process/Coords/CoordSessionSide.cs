/*
 * Data shared by both sides of a session: the station id, its mailbox, a closing flag, and
 * callbacks for connection and completion.
 */
using System;


namespace BRARAVEL.Api.Process.Coords
{
    /// <summary>
    /// 描述一个协作会话
    /// </summary>
    public class CoordSessionSide
    {
        public int StationId { get; set; } 
        public CoordMailbox CoordMailbox { get; set; } // 此会话关系的邮箱
        public bool Closing { get; set; } // 会话退出标志
        public Action OnConnected { get; set; }
        public Action OnCompleted { get; set; }
    }
}

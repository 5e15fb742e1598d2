namespace BRARAVEL.Api.Process.Coord
{
    /// <summary>
    /// 协调消息类型
    /// </summary>
    public enum CoordMessageType : ushort
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 请求
        /// </summary>
        Request = 10,
        /// <summary>
        /// 拒绝接受
        /// </summary>
        Reject = 20,
        /// <summary>
        /// 请求活动被允许
        /// </summary>
        RequestActionPassed = 30,
        /// <summary>
        /// 请求活动开始
        /// </summary>
        RequestActionStarted = 31,
        /// <summary>
        /// 请求活动完成
        /// </summary>
        RequestActionCompleted = 32,
        /// <summary>
        /// 接受请求
        /// </summary>
        Accept = 21,
        /// <summary>
        /// 接受活动被允许
        /// </summary>
        AcceptActionPassed = 40,
        /// <summary>
        /// 接受活动开始
        /// </summary>
        AcceptActionStarted = 41,
        /// <summary>
        /// 接受活动完成
        /// </summary>
        AcceptActionCompleted = 42,

        /// <summary>
        /// 退出活动被允许
        /// </summary>
        QuitActionPassed = 50,
        /// <summary>
        /// 退出活动开始
        /// </summary>
        QuitActionStarted = 51,
        /// <summary>
        /// 退出活动完成
        /// </summary>
        QuitActionCompleted = 52,
        /// <summary>
        /// 取消
        /// </summary>
        Cancel = 100,
        /// <summary>
        /// 超时
        /// </summary>
        Timeout = 110,
        /// <summary>
        /// 故障
        /// </summary>
        Fault = 180,
        /// <summary>
        /// 心跳
        /// </summary>
        Heartbeat = 200,
    }
}

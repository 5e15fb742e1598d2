namespace BRARAVEL.Api.Process.Flow
{
    /// <summary>
    /// 步骤运行时状态
    /// </summary>
    public enum StepState : int
    {
        /// <summary>
        /// 初始状态无
        /// </summary>
        None = 0,
        /// <summary>
        /// 进入
        /// </summary>
        Enter = 1,
        /// <summary>
        /// 执行中
        /// </summary>
        Running = 2,
        /// <summary>
        /// 执行成功
        /// </summary>
        Success = 3,
        /// <summary>
        /// 执行失败
        /// </summary>
        Failed = 4,
        /// <summary>
        /// 超时
        /// </summary>
        Timeout = 5,
        /// <summary>
        /// 跳过
        /// </summary>
        Skipped = 6,
    }
}

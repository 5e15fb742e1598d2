namespace BRARAVEL.Api.Process.Coords
{
    /// <summary>
    /// 坐标锁接口
    /// </summary>
    public interface ICoordLocker
    {
        /// <summary>
        /// 开启坐标锁
        /// </summary>
        /// <param name="handler">所有者标识</param>
        bool StartLock(int handler = -1);

        /// <summary>
        /// 尝试解锁，如果是坐标所有者方可解锁
        /// </summary>
        /// <param name="handler">所有者标识</param>
        void EndLock(int handler = -1);

        /// <summary>
        /// 暂时退出坐标锁
        /// </summary>
        /// <param name="handler">所有者标识</param>
        void ExitLock(int handler = -1);

        /// <summary>
        /// 重置
        /// </summary>
        void ResetLock();
    }
}

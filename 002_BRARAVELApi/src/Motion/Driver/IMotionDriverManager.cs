namespace BRARAVEL.Api.Motion.Driver
{
    /// <summary>
    /// Owns the single active card driver. Create returns a driver and its parser as a matched
    /// pair, and both must come from the same call, since the parser reads data through that
    /// driver. Open replaces the current driver and Close releases the card, so calls made after
    /// Close have no driver.
    /// </summary>
    public interface IMotionDriverManager
    {
        /// <summary>
        /// 创建驱动/解析对
        /// </summary>
        /// <param name="driverName"></param>
        /// <returns></returns>
        (IMotionDriver, IMotionDriverParser) Create(string driverName);
        /// <summary>
        /// 创建驱动高级功能类
        /// </summary>
        /// <param name="motionDriver"></param>
        /// <returns></returns>
        IMotionDriverAdvance Create(IMotionDriver motionDriver);
        /// <summary>
        /// 切换设备驱动
        /// </summary>
        /// <param name="motionDriver"></param>
        /// <returns></returns>
        void Open(IMotionDriver motionDriver);
        /// <summary>
        /// 说明：关闭设备，清除板卡
        /// </summary>
        /// <returns></returns>
        void Close();
        /// <summary>
        /// 获取当前驱动对象
        /// </summary>
        /// <returns></returns>
        IMotionDriver GetMotionDriver();
        /// <summary>
        /// 获取总线状态
        /// </summary>
        /// <returns></returns>
        bool GetEcatStatus();
    }
}

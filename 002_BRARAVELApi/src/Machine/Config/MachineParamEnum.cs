namespace BRARAVEL.Api.Machine.Config
{
    public enum MachineParamEnum
    {
        /// <summary>
        /// Members take implicit values starting at zero, so inserting one shifts every later
        /// value.
        /// </summary>
        Machine,
        Motion,
        Process,
        Vision,
        Client,
        DEV_RUN_MODE,//设备运行模式
        MOT_CARD_DRIVER,//运动控制器驱动
        MOT_DI_NUM,//DI数量
        MOT_DO_NUM,//DO数量
        MOT_SITE_NUM,//码位数量
        MOT_MONITOR_CT,//监控周期
        MOT_STATUS_CT,//状态检测周期
        MOT_AXIS_AUTO,//自动加载轴和IO
        PRC_TRIGGER_CT,//触发检测周期
        /// <summary>
        /// Its own note gives the unit as minutes.
        /// </summary>
        CLT_LOGIN_TIMEOUT//自动登出时长,单位分钟
    }
}

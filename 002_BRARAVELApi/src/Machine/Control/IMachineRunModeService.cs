using System;
using BRARAVEL.Api.Machine.Config;

namespace BRARAVEL.Api.Machine.Control
{
    /// <summary>
    /// 机器运行模式服务接口
    /// </summary>
    public interface IMachineRunModeService
    {
        /// <summary>
        /// 当前运行模式
        /// </summary>
        MachineRunMode CurrentMode { get; set; }

        /// <summary>
        /// 切换运行模式
        /// </summary>
        /// <param name="targetMode">目标模式</param>
        /// <returns>切换是否成功</returns>
        bool SwitchMode(MachineRunMode targetMode);

        /// <summary>
        /// 检查是否可以切换到目标模式
        /// </summary>
        /// <param name="targetMode">目标模式</param>
        /// <returns>是否可以切换</returns>
        bool CanSwitchTo(MachineRunMode targetMode);

        /// <summary>
        /// 模式切换事件
        /// </summary>
        event Action<MachineRunMode, MachineRunMode> ModeChanged;
    }
}

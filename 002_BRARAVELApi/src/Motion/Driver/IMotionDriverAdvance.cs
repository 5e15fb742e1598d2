using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion.Driver
{
    /// <summary>
    /// 驱动高级功能接口
    /// </summary>
    public interface IMotionDriverAdvance
    {
        #region 2轴插补
        /// <summary>
        /// 创建二维插补系统，返回该系统的编号
        /// </summary>
        /// <param name="InterpNo"></param>
        /// <param name="axisNos"></param>
        /// <returns></returns>
        int CreateMultiInterpSys(short InterpNo, short[] axisNos);
        /// <summary>
        /// 移除插补系统
        /// </summary>
        /// <param name="InterpNo"></param>
        int RemoveMultiInterpSys(short InterpNo);
        /// <summary>
        /// 往二维插补队列中添加数据
        /// </summary>
        /// <param name="InterpNo"></param>
        /// <param name="axis1Data"></param>
        /// <param name="axis2Data"></param>
        /// <param name="speed"></param>
        /// <param name="acc"></param>
        /// <param name="blendType"></param>
        /// <param name="blendRatio"></param>
        int AddMultiInterpData(short InterpNo, List<double> axis1Data, List<double> axis2Data, double speed, double acc, short blendType = 1, double blendRatio = 0.1);
        /// <summary>
        /// 清空插补队列中所有数据
        /// </summary>
        /// <param name="InterpNo"></param>
        int ClearMultiInterpData(short InterpNo);
        /// <summary>
        /// 清插补报警
        /// </summary>
        /// <param name="InterpNo"></param>
        int ClearMultiInterpError(short InterpNo);
        /// <summary>
        /// 启动二维插补运动
        /// </summary>
        /// <param name="InterpNo"></param>
        int StartMultiInterpMove(short InterpNo);
        /// <summary>
        /// 等待多轴插补到达
        /// </summary>
        /// <param name="timeout"></param>
        /// <param name="errAction"></param>
        int WaitMultiInterpArrival(short InterpNo, int timeout, Action errAction);
        /// <summary>
        /// 停止二维插补
        /// </summary>
        /// <param name="InterpNo"></param>
        int StopMultiInterpMove(short InterpNo);
        #endregion
    }
}

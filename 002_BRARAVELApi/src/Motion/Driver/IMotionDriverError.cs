/*
 * Fault lookup for the motion driver: a text description of the error on one axis, and the full
 * list of known fault types.
 */
using BRARAVEL.Api.Machine.Model;
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion.Driver
{
    public interface IMotionDriverError
    {
        /// <summary>
        /// 获取轴故障信息
        /// </summary>
        /// <returns>"故障描述"</returns>
        string GetAxisErrorInfo(short axisNo);

        List<MachineSlaveError> GetAllErrorType();
    }
}

using System.Collections.Generic;
using BRARAVEL.Api.Machine.Model;

namespace BRARAVEL.Api.Machine.Control
{
    /// <summary>
    /// 驱动器控制接口
    /// </summary>
    public interface IMachineDriverControl
    {
        //获取所有设备的SDO参数
        List<ConfigSlaveSDO> GetAllDeviceSdo();

        //读取指定轴SDO参数
        bool ReadSDOUsageValue(ConfigSlaveSDO sdo, out string stateMsg);

        //写入指定轴SDO参数
        bool WriteSDORecordedValue(ConfigSlaveSDO sdo, out string stateMsg);

        //获取设备参数值
        bool GetSdoParamValue(short axisNo, string paramName, out int value, out string stateMsg, out string remarks);

        //设置设备参数值
        bool SetSdoParamValue(short axisNo, string paramName, int value, out string stateMsg);

        //获取指定轴SDO参数对象
        bool GetSdoConfigParam(short axisNo, string paramName, out ConfigSlaveSDO sdoInfo);
    }

}

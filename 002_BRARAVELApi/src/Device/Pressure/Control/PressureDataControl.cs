using System.Collections.Generic;

using BRARAVEL.Api.Core;
using BRARAVEL.Api.Device.Pressure.Model;

namespace BRARAVEL.Api.Device.Pressure.Control
{
    /// <summary>
    /// Devices are addressed by port name, so two devices sharing a PortName cannot be told apart
    /// here. The caller chooses T for GetForceMeter, and what it converts to is up to the
    /// implementation.
    /// </summary>
    public abstract class PressureDataControl
    {
        /// <summary>
        /// 压力设备集合
        /// </summary>
        public List<PressureDevice> PressureDevices { get; set; }

        /// <summary>
        /// 解析指定指定串口下获取力传感器返回的值，并返回转换后的结果值
        /// </summary>
        /// <typeparam name="T">返回值类型，传入string返回实际值封装类型值</typeparam>
        /// <param name="portName">串口号</param>
        /// <returns>解析后的返回值</returns>
        public abstract T GetForceMeter<T>(string portName);

        /// <summary>
        /// 获取指定串口下获取力传感器的力值单位
        /// </summary>
        /// <param name="portName">串口名称</param>
        /// <returns>返回指定串口下的 力值单位</returns>
        public abstract string GetForceMeterUnit(string portName);

        /// <summary>
        /// 初始化压力设备列表
        /// </summary>
        public abstract void InitializePressureDevices();

        /// <summary>
        /// 连接压力设备-使用的是MODBUS通讯
        /// </summary>
        public abstract void ConnectPressureDevices();

        /// <summary>
        /// 压力设备开始轮询属性值 如：压力设备 每100毫秒读取一次数据缓存下来
        /// </summary>
        public abstract void PressureDevicesStartPolling();
    }
}

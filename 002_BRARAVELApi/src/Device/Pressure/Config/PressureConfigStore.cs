using System.Collections.Generic;
using BRARAVEL.Api.Device.Pressure.Model;

namespace BRARAVEL.Api.Device.Pressure.Config
{
    /// <summary>
    /// Persists PressureDevice lists. Save, Insert and Delete each take a whole list.
    /// PressureDevice raises no change events, so edited devices must be passed back explicitly.
    /// </summary>
    public abstract class PressureConfigStore
    {
        /// <summary>
        /// 查询压力设备配置列表
        /// </summary>
        /// <returns>压力设备配置项</returns>
        public abstract List<PressureDevice> QueryPressureDevices();

        /// <summary>
        /// 保存压力设备配置列表
        /// </summary>
        /// <param name="pressureDevices">压力设备配置列表</param>
        public abstract void SavePressureDevice(List<PressureDevice> pressureDevices);

        /// <summary>
        /// 新增压力设备配置列表
        /// </summary>
        /// <param name="pressureDevices">压力设备配置列表</param>
        public abstract void InsertPressureDevice(List<PressureDevice> pressureDevices);

        /// <summary>
        /// 删除压力设备配置列表
        /// </summary>
        /// <param name="pressureDevices">压力设备配置列表</param>
        public abstract void DeletePressureDevice(List<PressureDevice> pressureDevices);
    }
}

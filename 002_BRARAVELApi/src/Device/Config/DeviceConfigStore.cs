/*
 * Abstract contract for persisting the pressure device setup: one query that returns a device
 * list, plus save, insert and delete operations that each take a whole batch of devices.
 */
using BRARAVEL.Api.Device.Model;
using System.Collections.Generic;

namespace BRARAVEL.Api.Device.Config
{
    public abstract class DeviceConfigStore
    {
        /// <summary>
        /// 加载压力设备组态
        /// </summary>
        public abstract List<PressureDevice> QueryPressureDevices();

        public abstract void SavePressureDevice(List<PressureDevice> pressureDevices);

        public abstract void InsertPressureDevice(List<PressureDevice> pressureDevices);

        public abstract void DeletePressureDevice(List<PressureDevice> pressureDevices);

    }
}

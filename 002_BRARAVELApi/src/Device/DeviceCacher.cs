/*
 * Abstract in-memory holder of pressure devices, with force meter lookups keyed by port name and
 * the initialize, connect and start-polling steps left to subclasses.
 */
using BRARAVEL.Api.Device.Model;
using System.Collections.Generic;

namespace BRARAVEL.Api.Device
{
    public abstract class DeviceCacher
    {
        public List<PressureDevice> PressureDevices { get; set; }

        public abstract T GetForceMeter<T>(string portName);
        public abstract string GetForceMeterUnit(string portName);

        public abstract void InitializePressureDevices();

        public abstract void ConnectPressureDevices();

        public abstract void PressureDevicesStartPolling();
    }
}

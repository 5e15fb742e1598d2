/*
 * Plain data holder for one pressure device: id, name, device path, serial port name and slave id.
 * Unlike the bindable models elsewhere, it raises no change notifications.
 */
namespace BRARAVEL.Api.Device.Pressure.Model
{
    public class PressureDevice
    {
        private long _id;
        private string _name;
        private string _devicePath;
        private string _portName;
        /// <summary>
        /// A byte, so a slave id can only range from 0 to 255.
        /// </summary>
        private byte _slaveId;

        public long Id
        {
            get => _id;
            set => _id = value;
        }

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public string DevicePath
        {
            get => _devicePath;
            set => _devicePath = value;
        }

        public string PortName
        {
            get => _portName;
            set => _portName = value;
        }

        public byte SlaveId
        {
            get => _slaveId;
            set => _slaveId = value;
        }
    }
}

/*
 * Plain data record for one pressure device: a numeric id, name, device path, port name and slave
 * address, each held in a private field behind a get/set property that does no checking.
 */
namespace BRARAVEL.Api.Device.Model
{
    public class PressureDevice
    {

        private long _id;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _devicePath;

        public string DevicePath
        {
            get { return _devicePath; }
            set { _devicePath = value; }
        }

        private string _portName;

        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        /// <summary>
        /// A byte limits the slave address to 0 through 255, so a larger number cannot be assigned
        /// without an explicit cast.
        /// </summary>
        private byte _slaveId;

        public byte SlaveId
        {
            get { return _slaveId; }
            set { _slaveId = value; }
        }
    }
}

/*
 * Correction value record on top of ConfigBase. Each setter stores its value and then raises a
 * change event named by a string literal, so a rename must update that string as well.
 */
using BRARAVEL.Api.Device.Config;

namespace BRARAVEL.Api.Machine.Config
{
    /// <summary>
    /// 厂家调整不进行配置时的补正量
    /// </summary>
    public class MachineOffsetConfig : ConfigBase
    {
        private double _Offset;
        private long _id;
        private int _axis_No;
        private int _merged;

        /// <summary>
        /// Offset is a double and Id a 64-bit number; Axis_No and Merged are plain ints.
        /// </summary>
        public double Offset { get => _Offset; set { _Offset = value; RaisePropertyChanged("Offset"); } }

        public long Id { get => _id; set { _id = value; RaisePropertyChanged("Id"); } }
        
        
        public int Axis_No { get => _axis_No; set { _axis_No = value; RaisePropertyChanged("Axis_No"); } }

        public int Merged { get => _merged; set { _merged = value; RaisePropertyChanged("Merged"); } }
    }
}

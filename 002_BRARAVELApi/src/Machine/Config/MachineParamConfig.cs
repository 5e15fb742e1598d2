/*
 * Machine parameter record keyed by Group and the inherited Code, with its value held as text. Two
 * fixed machine identifiers sit beside it.
 */
using BRARAVEL.Api.Device.Config;

namespace BRARAVEL.Api.Machine.Config
{
    public class MachineParamConfig : ConfigBase
    {
        private string _group;
        private string _value;
        /// <summary>
        /// Value is a string; typed reads are offered by the generic
        /// MachineCacher.GetMachineParamValue overloads.
        /// </summary>
        public string Group { get => _group; set { _group = value; RaisePropertyChanged("Group"); } }

        public string Value { get => _value; set { _value = value; RaisePropertyChanged("Value"); } }

    }

    /// <summary>
    /// 机器相关的常量
    /// </summary>
    public class MachineConstants
    {
        /// <summary>
        /// These are static readonly rather than const, so they are read at run time and cannot be
        /// used as switch case labels.
        /// </summary>
        public static readonly int Machine_Main = 1000;
        public static readonly int Machine_Tower = 1010;
    }
}

/*
 * Bindable model of one drive parameter. It holds where the parameter lives (axis, slave and
 * driver axis numbers) and its name. It holds a recorded value and a usage value, along with text
 * for range, unit, default and remark. Every setter stores the new value and then calls Prism's
 * RaisePropertyChanged with the property name. Bound views therefore refresh on each assignment,
 * even when the value is the same as before. StateMsg and TextColor carry a status text and a
 * colour string for display.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Machine.Model
{
    //SDO参数电机配置类
    public class ConfigSlaveSDO : BindableBase
    {
        private short _ecatAxisNo;
        private short _slaveNo;
        private short _driverAxisNo;
        private string _paramName;
        /// <summary>
        /// RecordedValue and UsageValue are two separate integers, so the two copies of a parameter
        /// can differ; nothing in this class keeps them in step.
        /// </summary>
        private int _recordedValue;
        private int _usageValue;
        /// <summary>
        /// Range and DefaultValue are free text, not numbers, so no bounds are checked when
        /// RecordedValue or UsageValue change.
        /// </summary>
        private string _range;
        private string _unit;
        private string _defaultValue;
        /// <summary>
        /// IsImmediately is an int rather than a bool, and this class gives no meaning to any of
        /// its values.
        /// </summary>
        private int _isImmediately;
        private string _remark;
        private string _stateMsg;
        public short EcatAxisNo
        {
            get { return _ecatAxisNo; }
            set
            {
                _ecatAxisNo = value;
                // Raised after the field is assigned, so handlers read the new value; it fires
                // even when the value did not change.
                RaisePropertyChanged(nameof(EcatAxisNo));
            }
        }
        public short SlaveNo
        {
            get { return _slaveNo; }
            set
            {
                _slaveNo = value;
                RaisePropertyChanged(nameof(SlaveNo));
            }
        }
        public short DriverAxisNo
        {
            get { return _driverAxisNo; }
            set
            {
                _driverAxisNo = value;
                RaisePropertyChanged(nameof(DriverAxisNo));
            }
        }
        public string ParamName
        {
            get { return _paramName; }
            set
            {
                _paramName = value;
                RaisePropertyChanged(nameof(ParamName));
            }
        }
        public int RecordedValue
        {
            get { return _recordedValue; }
            set
            {
                _recordedValue = value;
                RaisePropertyChanged(nameof(RecordedValue));
            }
        }
        public int UsageValue
        {
            get { return _usageValue; }
            set
            {
                _usageValue = value;
                RaisePropertyChanged(nameof(UsageValue));
            }
        }

        public string Range
        {
            get { return _range; }
            set
            {
                _range = value;
                RaisePropertyChanged(nameof(Range));
            }
        }

        public string Unit
        {
            get { return _unit; }
            set
            {
                _unit = value;
                RaisePropertyChanged(nameof(Unit));
            }
        }

        public string DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                _defaultValue = value;
                RaisePropertyChanged(nameof(DefaultValue));
            }
        }

        public int IsImmediately
        {
            get { return _isImmediately; }
            set
            {
                _isImmediately = value;
                RaisePropertyChanged(nameof(IsImmediately));
            }
        }

        public string Remark
        {
            get { return _remark; }
            set
            {
                _remark = value;
                RaisePropertyChanged(nameof(Remark));
            }

        }

        public string StateMsg
        {
            get { return _stateMsg; }
            set
            {
                _stateMsg = value;
                RaisePropertyChanged(nameof(StateMsg));
            }
        }

        /// <summary>
        /// Every new instance starts with "Green". The value is a plain string, so any colour name
        /// can be stored without checking.
        /// </summary>
        private string _textColor = "Green";
        public string TextColor
        {
            get => _textColor;
            set
            {
                _textColor = value;
                RaisePropertyChanged(nameof(TextColor));
            }
        }


    }
}

/*
 * Two Prism bindable models for EtherCAT servo axes. EcatSlaveSDO describes one drive parameter,
 * addressed by EtherCAT axis, slave and physical axis numbers, with its recorded and in-use values
 * and descriptive text. AxisDriverError describes one drive fault entry with its code, values and
 * handling text. Each public property writes its backing field and then raises PropertyChanged
 * unconditionally, so views bound to either type refresh on every assignment. Both classes only
 * hold data: nothing here talks to a device or checks one value against another.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Device.EcatSlave.Model
{
    /// <summary>
    /// Ecat参数声明类
    /// </summary>
    public class EcatSlaveSDO : BindableBase
    {
        /// <summary>
        /// The three addresses are independent shorts. Changing one never adjusts the others, so
        /// keeping them consistent is left to whoever fills the object.
        /// </summary>
        private short _ecatAxisNo; //EtherCAT轴号
        private short _slaveNo; //从站站号
        private short _driverAxisNo; //物理轴号
        private string _paramName; //参数名
        /// <summary>
        /// Both values are ints and are stored separately; setting one never changes the other, and
        /// any comparison between them happens outside this class.
        /// </summary>
        private int _recordedValue; //记录值
        private int _usageValue; //使用值
        /// <summary>
        /// Range, unit and default value are held as text. UsageValue is therefore never checked
        /// against Range here, and DefaultValue needs parsing before it can be compared with the
        /// int values.
        /// </summary>
        private string _range; //范围
        private string _unit; //单位
        private string _defaultValue; //默认值
        /// <summary>
        /// An int rather than a bool, and this class gives no meaning to particular numbers.
        /// </summary>
        private int _isImmediately; //当前值是否可立即生效的开关
        private string _remark; //备注
        private string _stateMsg; //状态说明

        /// <summary>
        /// EtherCAT轴号
        /// </summary>
        public short EcatAxisNo
        {
            get => _ecatAxisNo;
            set
            {
                _ecatAxisNo = value;
                // The field is written before the event fires, so handlers reading EcatAxisNo see
                // the new value. Every setter in both classes uses the same order.
                RaisePropertyChanged(nameof(EcatAxisNo));
            }
        }

        /// <summary>
        /// 从站站号
        /// </summary>
        public short SlaveNo
        {
            get => _slaveNo;
            set
            {
                _slaveNo = value;
                RaisePropertyChanged(nameof(SlaveNo));
            }
        }

        /// <summary>
        /// 物理轴号
        /// </summary>
        public short DriverAxisNo
        {
            get => _driverAxisNo;
            set
            {
                _driverAxisNo = value;
                RaisePropertyChanged(nameof(DriverAxisNo));
            }
        }

        /// <summary>
        /// 参数名
        /// </summary>
        public string ParamName
        {
            get => _paramName;
            set
            {
                _paramName = value;
                RaisePropertyChanged(nameof(ParamName));
            }
        }

        /// <summary>
        /// 记录值
        /// </summary>
        public int RecordedValue
        {
            get => _recordedValue;
            set
            {
                _recordedValue = value;
                RaisePropertyChanged(nameof(RecordedValue));
            }
        }

        /// <summary>
        /// 使用值
        /// </summary>
        public int UsageValue
        {
            get => _usageValue;
            set
            {
                // Notifies only UsageValue; a view showing RecordedValue is not refreshed by this
                // assignment.
                _usageValue = value;
                RaisePropertyChanged(nameof(UsageValue));
            }
        }

        /// <summary>
        /// 范围
        /// </summary>
        public string Range
        {
            get => _range;
            set
            {
                _range = value;
                RaisePropertyChanged(nameof(Range));
            }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public string Unit
        {
            get => _unit;
            set
            {
                _unit = value;
                RaisePropertyChanged(nameof(Unit));
            }
        }

        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue
        {
            get => _defaultValue;
            set
            {
                _defaultValue = value;
                RaisePropertyChanged(nameof(DefaultValue));
            }
        }

        /// <summary>
        /// 当前值是否可立即生效的开关
        /// </summary>
        public int IsImmediately
        {
            get => _isImmediately;
            set
            {
                _isImmediately = value;
                RaisePropertyChanged(nameof(IsImmediately));
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get => _remark;
            set
            {
                _remark = value;
                RaisePropertyChanged(nameof(Remark));
            }
        }

        /// <summary>
        /// 状态说明
        /// </summary>
        public string StateMsg
        {
            get => _stateMsg;
            set
            {
                _stateMsg = value;
                RaisePropertyChanged(nameof(StateMsg));
            }
        }

        /// <summary>
        /// 颜色
        /// </summary>
        private string _textColor = "Green";

        /// <summary>
        /// Starts as "Green" for each new instance and changes only when assigned. The colour is
        /// held as a name in text form.
        /// </summary>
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

    /// <summary>
    /// One row of a drive fault table, holding vendor, code, two numeric values and descriptive
    /// text for cause, confirmation, handling and scope.
    /// </summary>
    public class AxisDriverError : BindableBase
    {
        private string _vendorName; //驱动器厂商                   
        private string _errorCode; //代码                         
        /// <summary>
        /// ErrorCode is text while ErrorValue and AssistValue are ints. The class converts between
        /// none of them, so the code and its numbers are kept as independent fields.
        /// </summary>
        private int _errorvalue; //值                           
        private int _assistValue; //辅助值                         
        private string _faultName; //故障名                         
        private string _reason; //原因                          
        private string _confirmMethod; //如何确认                        
        private string _handlingMeasures; //措施                          
        private string _faultRange; //故障范围                        

        /// <summary>
        /// 驱动器厂商   
        /// </summary>
        public string VendorName
        {
            get => _vendorName;
            set
            {
                _vendorName = value;
                RaisePropertyChanged(nameof(VendorName));
            }
        }

        /// <summary>
        /// 代码     
        /// </summary>
        public string ErrorCode
        {
            get => _errorCode;
            set
            {
                _errorCode = value;
                RaisePropertyChanged(nameof(ErrorCode));
            }
        }

        /// <summary>
        /// 值      
        /// </summary>
        public int ErrorValue
        {
            get => _errorvalue;
            set
            {
                // Raised for ErrorValue only, even though the backing field has different casing.
                _errorvalue = value;
                RaisePropertyChanged(nameof(ErrorValue));
            }
        }

        /// <summary>
        /// 辅助值    
        /// </summary>
        public int AssistValue
        {
            get => _assistValue;
            set
            {
                _assistValue = value;
                RaisePropertyChanged(nameof(AssistValue));
            }
        }

        /// <summary>
        /// 故障名    
        /// </summary>
        public string FaultName
        {
            get => _faultName;
            set
            {
                _faultName = value;
                RaisePropertyChanged(nameof(FaultName));
            }
        }

        /// <summary>
        /// 原因     
        /// </summary>
        public string Reason
        {
            get => _reason;
            set
            {
                _reason = value;
                RaisePropertyChanged(nameof(Reason));
            }
        }

        /// <summary>
        /// 如何确认    
        /// </summary>
        public string ConfirmMethod
        {
            get => _confirmMethod;
            set
            {
                _confirmMethod = value;
                RaisePropertyChanged(nameof(ConfirmMethod));
            }
        }

        /// <summary>
        /// 措施     
        /// </summary>
        public string HandlingMeasures
        {
            get => _handlingMeasures;
            set
            {
                _handlingMeasures = value;
                RaisePropertyChanged(nameof(HandlingMeasures));
            }
        }

        /// <summary>
        /// 故障范围   
        /// </summary>
        public string FaultRange
        {
            get => _faultRange;
            set
            {
                // Like every other setter here, this notifies even when the same text is assigned
                // again.
                _faultRange = value;
                RaisePropertyChanged(nameof(FaultRange));
            }
        }
    }
}

/*
 * Bindable model of a motion axis that holds identity, homing settings and a MotionAxisStatus
 * snapshot. It converts raw pulse counts into distance units through GearScale and DistanceR. Raw
 * positions come in through the PrfUnit and EncUnit setters, which store the converted value and
 * copy the raw count into AxisSts. When PercentOn is set, EncUnit also updates a travel
 * percentage. Position checks such as IsEncInRange compare against the last converted encoder
 * value.
 */
using Prism.Mvvm;
using System;

namespace BRARAVEL.Api.Motion.Model
{
    public class MotionAxis : BindableBase
    {
        private long _id;
        private string _type;
        private string _code;
        private short level;
        private string catalog;
        private short _axisNo;
        private char _axisDir;
        public Func<bool> SafeChecker { get; set; }
        private MotionAxisStatus _axisSts;
        private string _name;
        public long Id { get => _id; set { _id = value; RaisePropertyChanged("Id"); } }
        /// <summary>
        /// Type and Level raise no change event, unlike most other properties.
        /// </summary>
        public string Type { get => _type; set => _type = value; }
        public short Level { get => level; set => level = value; }
        public string Code { get => _code; set { _code = value; RaisePropertyChanged("Code"); } }
        public string Catalog { get => catalog; set { catalog = value; ; RaisePropertyChanged("Catalog"); } }
        public short AxisNo { get => _axisNo; set { _axisNo = value; RaisePropertyChanged("AxisNo"); } }
        public char AxisDir { get => _axisDir; set { _axisDir = value; RaisePropertyChanged("AxisDir"); } }
        public MotionAxisStatus AxisSts { get => _axisSts; set { _axisSts = value; RaisePropertyChanged("AxisSts"); } }
        public double InRange { get; set; }
        public short AutoRecovery { get; set; }
        /// <summary>
        /// These read _axisSts directly, so AxisSts must be assigned before they are read. Stopped
        /// means both at once: IsBusy 0 and IsDone 1.
        /// </summary>
        public bool IsStopped => (_axisSts.IsBusy == 0 && _axisSts.IsDone == 1);
        public bool IsEnabled => (_axisSts.IsEnable == 1);
        /// <summary>
        /// Setting IsHomed writes 1 or 0 into the status object, so the change event is raised
        /// there rather than on the axis.
        /// </summary>
        public bool IsHomed { get => (_axisSts.IsHomed == 1); set => _axisSts.IsHomed = value ? (byte)1 : (byte)0; }
        public string Name { get => _name; set { _name = value; RaisePropertyChanged("Name"); } }
        // 本轴正向 触发 对轴反向 标识；正向：找到这个(正向)闭环TAG之后，PTag之后的反向闭环(即对轴)停止标识；
        // 反向：找到这个(反向)闭环TAG之后，NTag之后的反向闭环(即对轴)停止标识；
        private string _ptag;
        private string _ntag;
        public string PTag
        {
            get => _ptag;
            set => _ptag = value; 
        }
        public string NTag
        {
            get => _ntag;
            set => _ntag = value; 
        }

        private short _homeMod;
        private short _homeDir;
        private int _homeLowVel;
        private int _homeHighVel;
        public short HomeMod
        {
            get => _homeMod;
            set { 
                _homeMod = value;
                RaisePropertyChanged("HomeMod");
            }
        }
        public short HomeDir
        {
            get => _homeDir;
            set
            {
                _homeDir = value;
                RaisePropertyChanged("HomeDir");
            }
        }
        public int HomeLowVel
        {
            get => _homeLowVel;
            set
            {
                _homeLowVel = value;
                RaisePropertyChanged("HomeLowVel");
            }
        }

        public int HomeHighVel
        {
            get => _homeHighVel;
            set
            {
                _homeHighVel = value;
                RaisePropertyChanged("HomeHighVel");
            }
        }

        /// <summary>
        /// For AxisNo 3, AxisDir 'X' and Code "A1" this gives "[3]X: A1".
        /// </summary>
        public string SerialNo => $"[{AxisNo}]{AxisDir}: {Code}";

        /// <summary>
        /// For Code "A1" and Name "Lift" this gives "[A1]: Lift".
        /// </summary>
        public string SerialName => "[" + Code + "]: " + Name;



        // 齿轮参数(Dpuse) 
        private int _gearScale;
        private int _speedRPM;
        private double _distanceR;

        /// <summary>
        /// 单位齿轮参数(Dpuse)
        /// </summary>
        public int GearScale
        {
            get => _gearScale;
            set => _gearScale = value;
        }
        /// <summary>
        /// 单位速度参数(匀速/max)  
        /// </summary>
        public int SpeedRPM
        {
            get => _speedRPM;
            set => _speedRPM = value;
        }
        /// <summary>
        /// 单位距离参数（长度）  
        /// </summary>
        public double DistanceR
        {
            get => _distanceR;
            set => _distanceR = value;
        }
        private short _unitType;
        /// <summary>
        /// 轴单位类别ID，数据字典存储类别，如：电器；速度；步进电机分辨率
        /// </summary>
        public short UnitType
        {
            get => _unitType;
            set => _unitType = value;
        }

        private string _unitName;
        /// <summary>
        /// 轴单位类别Name，数据字典存储类别，如：电器；速度；步进电机分辨率
        /// </summary>
        public string UnitName
        {
            get => _unitName;
            set => _unitName = value;
        }

        private string _moveType;
        public string MoveType
        {
            get => _moveType;
            set => _moveType = value;
        }
        /// <summary>
        /// Pulses per distance unit, computed as a double because DistanceR is a double: GearScale
        /// 10000 and DistanceR 5 give 2000. With DistanceR 0 the result is infinity, or NaN when
        /// GearScale is also 0, and every converted value follows it.
        /// </summary>
        public double DistanceUnit => _gearScale / _distanceR;


        /// <summary>
        /// 反编码器脉冲数(Encoder Counts)，转换为实际对象参考距离(mm)
        /// </summary>
        public double Distance => _axisSts.ENC / DistanceUnit;
        /// <summary>
        /// 监控当前的距离 
        /// </summary>
        public double WatchDistance => _axisSts.WatchPos / DistanceUnit;
        /// <summary>
        /// Distance and WatchDistance read AxisSts live, while PrfUnit and EncUnit keep the value
        /// converted when they were last set. The two can differ if AxisSts.ENC is written
        /// directly.
        /// </summary>
        private double _prfUnit;
        /// <summary>
        /// 命令脉冲数（Profile Counts） ，转换为单位距离参考值
        /// </summary>
        public double PrfUnit
        {
            get => _prfUnit;
            set
            {
                // The setter takes raw pulses but the getter returns units. Setting 4000 with
                // DistanceUnit 2000 stores 2.0 here and 4000 in AxisSts.PRF, so reading it back
                // gives 2.0, not 4000.
                _prfUnit = value / DistanceUnit;
                AxisSts.PRF = value;
                RaisePropertyChanged("PrfUnit");
            }
        }
        private double _encUnit;
        /// <summary>
        /// 实际距离；将反编码器脉冲数，转换为距离
        /// </summary>
        public double EncUnit
        {
            get => _encUnit;
            set
            {
                // Same conversion as PrfUnit, with the raw count going to AxisSts.ENC.
                _encUnit = value / DistanceUnit;
                AxisSts.ENC = value;
                // Places the position between the negative and positive limits, in units: limits 0
                // and 100 with position 25 give 0.25. The result is not clamped, so positions
                // outside the limits give values below 0 or above 1, and equal limits divide by
                // zero.
                if (PercentOn)
                    Percent = (_encUnit - NegativeUnit ) / ( PositiveUnit - NegativeUnit );
                RaisePropertyChanged("EncUnit");
            }
        }

        /// <summary>
        /// Set PercentOn, NegativeUnit and PositiveUnit before the EncUnit writes. Otherwise
        /// Percent keeps its last value.
        /// </summary>
        public bool PercentOn { get; set; }

        public double NegativeUnit { get; set; }
        public double PositiveUnit { get; set; }
        private double percent = 0;

        public double Percent
        {
            get { return percent; }
            set { percent = value; RaisePropertyChanged("Percent"); }
        }


        public bool IsInterrupt
        {
            get;
            set;
        }

        /// <summary>
        /// 轴的业务范围，通过插补 Clone产生的轴可以引用此轴，但必须无法停止此轴；做另外的独立插补操作
        /// 一般为父轴
        /// </summary>
        public int? LockHandler
        {
            get;
            set;
        }

        /// <summary>
        /// 判断当前编码是否在在目标范围内
        /// </summary>
        /// <param name="targetVal"></param>
        /// <returns></returns>
        public bool IsEncInRange(double targetVal)
        {
            // Compares the last EncUnit value with targetVal, in units, and accepts an absolute
            // gap up to InRange inclusive. For example, position 10.02, target 10 and InRange 0.05
            // give true. The equality branch only shortcuts an exact match.
            if (_encUnit == targetVal)
                return true;
            else if (_encUnit > targetVal)
                return (_encUnit - targetVal) <= InRange;
            else
                return (targetVal - _encUnit) <= InRange;
        }

        /// <summary>
        /// Same test, with the tolerance passed in instead of InRange.
        /// </summary>
        public bool IsEncInRange(double targetVal,double offset)
        {
            if (_encUnit == targetVal)
                return true;
            else if (_encUnit > targetVal)
                return (_encUnit - targetVal) <= offset;
            else
                return (targetVal - _encUnit) <= offset;
        }
    }
}

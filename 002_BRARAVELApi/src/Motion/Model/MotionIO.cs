/*
 * IO models. MotionIODev summarizes one IO device and its points, MotionIOGroup holds output and
 * input collections for one named group, and MotionIO is a single digital point. A MotionIO keeps
 * its current value, the value before the last change, and how many writes in a row kept the same
 * value. Set8Bit or Set16Bit map its device and site numbers onto a group, a bit and an overall
 * DIO index.
 */
using System;
using Prism.Mvvm;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Motion.Config;

namespace BRARAVEL.Api.Motion.Model
{

    public class MotionIODev
    {
        public short DevNo { get; set; }
        public string Type { get; set; }
        public string Catalog { get; set; }
        /// <summary>
        /// Returns null when MotionIOs is null or empty. Otherwise it collects the distinct Desc of
        /// the points whose Code CommonUtil.IsEmptyString does not treat as empty, and joins them
        /// with commas, e.g. "left,right". If no point qualifies, it returns an empty string.
        /// </summary>
        public string Desc {
            get {
                if (MotionIOs != null && MotionIOs.Count>0 ) {
                    System.Collections.Generic.HashSet<string> set = new System.Collections.Generic.HashSet<string>();
                    foreach (var ios in MotionIOs)
                    {
                        if (!Common.CommonUtil.IsEmptyString(ios.Code))
                        {
                            set.Add(ios.Desc);
                        }
                    }
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    foreach (var item in set)
                    {
                         sb.Append(item).Append(',');
                    }
                     // Removing the last character drops the trailing comma the loop leaves
                     // behind.
                     return sb.Length > 0 ? sb.Remove(sb.Length-1, 1).ToString() : string.Empty;
                }
                else return null;
               
                 
            } 
        }
        /// <summary>
        /// Reads MotionIOs.Count directly, so MotionIOs must be set before SiteNum is read.
        /// </summary>
        public int SiteNum { get => MotionIOs.Count; }

        public System.Collections.Generic.List<MotionIO> MotionIOs {
            set; get;
        }

        public System.Collections.Generic.HashSet<string> Catalogs { get; set; } = new System.Collections.Generic.HashSet<string>();

        /// <summary>
        /// For Type "DI", DevNo 2 and Desc "left" this gives "DI [2]: left".
        /// </summary>
        public string DevInfo()=> string.Format( "{0} [{1}]: {2}", Type, DevNo, Desc);
    }


    // 通常为设备的一次对位信号，主要用于二次对位区分
    public class MotionIOGroup: BindableBase
    {
        /*
         * <DOGroup Name="chip_leftup" catalog="chip" >
              <DOS>Y0.0^Y0.1^Y0.2^Y0.3^Y0.4^Y0.5^Y0.6^Y0.7</DOS>
              <DIS>Y3.0^Y3.1^Y3.2^Y3.3^Y3.4</DIS>
            </DOGroup>
         */


        public System.Collections.ObjectModel.ObservableCollection<MotionIO> MotionDos
            { get; set; }= new System.Collections.ObjectModel.ObservableCollection<MotionIO>();
        /// <summary>
        /// Both collections start empty rather than null.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MotionIO> MotionDis
        { get; set; } = new System.Collections.ObjectModel.ObservableCollection<MotionIO>();

        public string Name { get; set; }

        private string catalog;

        public string Catalog { get => catalog; set { catalog = value; RaisePropertyChanged("Catalog"); } }

        /// <summary>
        /// Dos and Dis are plain strings kept apart from the MotionDos and MotionDis collections,
        /// and nothing here keeps the two in step.
        /// </summary>
        public string Dos { get; set; }
        public string Dis { get; set; }

        public short DosQuantity { get; set; } = 0;

        public short DisQuantity { get; set; } = 0;
    }

    public class MotionIO : BindableBase
    {
        private string _type;
        private string _code;
        private string catalog;
        /// <summary>
        /// Value and ValueLast start at byte.MaxValue, so the first real reading always counts as a
        /// change.
        /// </summary>
        private byte _value = byte.MaxValue;
        private byte _valueLast = byte.MaxValue;
        private int _valueConunter = 0;
        /// <summary>
        /// Caps ValueCounter: at the default of 9999, further equal writes leave it at 9999.
        /// </summary>
        public int VALUE_COUNTER_MAX { get; set; } = 9999;
        public Func<short, bool> SafeChecker { get; set; }
        private bool _testMode;
        private string _name;
        private short _devNo;
        private short _siteNO;
        private short _siteNoMutex;
        private short _grpNo = 0;
        private short _bitNo;
        private short _dioNo;
        private short _invert = 0;
        private short _trigger;
        private string _desc;

        public string Type { get => _type; set { _type = value; RaisePropertyChanged("Type"); } }
        public string Code { get => _code; set { _code = value; RaisePropertyChanged("Code"); } }
        public string Catalog { get => catalog; set { catalog = value; RaisePropertyChanged("Catalog");  } }
        public byte Value
        {
            get => _value;
            set
            {
                // On a change, the old value moves to ValueLast and the counter restarts at 0,
                // then the increment below makes it 1. Writing 0, 0, 1 from the start leaves
                // ValueLast 255 and the counter at 2 after the two zeros, then ValueLast 0 and the
                // counter at 1 after the 1.
                if(_value != value)
                {
                    _valueConunter = 0;
                    _valueLast = _value;
                }
                _value = value;
                if (_valueConunter < VALUE_COUNTER_MAX)
                    _valueConunter++;
                // The event fires on every write, including writes that leave the value unchanged.
                RaisePropertyChanged("Value");
            }
        }

        
        /// <summary>
        /// 上一次IO的值
        /// </summary>
        public byte ValueLast { get => _valueLast; set => _valueLast = value; }
        /// <summary>
        /// 统计相同值的次数
        /// </summary>
        public int ValueCounter { get => _valueConunter; set => _valueConunter = value; }

       
        
        public string ValueTxt => "■";
        public bool TestMode { get => _testMode; set => _testMode = value; }

        public string Name { get => _name; set { _name = value; RaisePropertyChanged("Name"); } }
        public short DevNo { get => _devNo; set => _devNo = value; }
        public short SiteNo { get => _siteNO; set => _siteNO = value; }
        public short SiteNoMutex { get => _siteNoMutex; set => _siteNoMutex = value; }
        public short GrpNo { get => _grpNo; set => _grpNo = value; }
        public short BitNo { get => _bitNo; set => _bitNo = value; }
        public short DioNo { get => _dioNo; set => _dioNo = value; }
        public short Invert { get => _invert; set { _invert = value; RaisePropertyChanged("Invert"); } }
        public short Trigger { get => _trigger; set => _trigger = value; }
        public string SerialName => "[" + Code + "]: " + Name;
        public string Desc { get => _desc; set { _desc = value; RaisePropertyChanged("Desc"); } }

        /// <summary>
        /// Uses two 8-bit groups per device. Sites 0 to 7 go to group DevNo*2 with bit equal to the
        /// site, sites 8 and up go to group DevNo*2+1 with bit site-8, and DioNo is group*8+bit.
        /// For example, DevNo 1 with SiteNo 10 gives group 3, bit 2 and DioNo 26. Call it after
        /// DevNo and SiteNo are set; the fields are written directly, so no change event fires, and
        /// it returns this for chaining.
        /// </summary>
        public MotionIO Set8Bit()
        {
            _grpNo = (short)(_siteNO < 8 ? (_devNo * 2) : (_devNo * 2 + 1));
            _bitNo = (short)(_siteNO < 8 ? _siteNO : (_siteNO - 8));

            _dioNo = (short)(_grpNo * 8 + _bitNo);
            return this;
        }
        /// <summary>
        /// Uses one 16-bit group per device: DevNo 1 with SiteNo 10 gives group 1, bit 10 and DioNo
        /// 26, the same index Set8Bit yields.
        /// </summary>
        public MotionIO Set16Bit()
        {
            _grpNo = _devNo;
            _bitNo = _siteNO;
            _dioNo = (short)(_grpNo * 16 + _bitNo);
            return this;
        }

        public void Reset()
        {
            // Sets the fields directly with no change event. Because Value becomes 0, a later
            // reading of 0 is not treated as a change and ValueLast stays 0.
            _value = 0; _valueLast = 0; _valueConunter = 0;
        }
    }
}

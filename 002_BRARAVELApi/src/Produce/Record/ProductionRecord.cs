using Prism.Mvvm;

namespace BRARAVEL.Api.Produce.Record
{
    /// <summary>
    ///  生产记录
    /// </summary>
    public class ProductionRecord : BindableBase
    {  
        private int _total;  // 总产量
        private long _consumeAll;  // 总消耗时间(Ticks)
        private int _numOK; // OK数量
        private int _numNG;  // NG数量
        private float _yield;  // 良率
        private float _uph;  // UPH

        /// <summary>
        ///  总产量
        /// </summary>
        public int Total
        {
            set
            {
                _total = value;
                RaisePropertyChanged("Total");
            }
            get { return _total; }
        }

        /// <summary>
        ///  总消耗时间(Ticks)
        /// </summary>
        public long ConsumeAll 
        {
            // Unlike the other counters, no change notification is raised.
            set { _consumeAll = value; }
            get { return _consumeAll; }
        } 

        /// <summary>
        ///  OK数量
        /// </summary>
        public int NumOK
        {
            set
            {
                _numOK = value;
                RaisePropertyChanged("NumOK");
            }
            get { return _numOK; }
        }

        /// <summary>
        ///  NG数量
        /// </summary>
        public int NumNG
        {
            set
            {
                _numNG = value;
                RaisePropertyChanged("NumNG");
            }
            get { return _numNG; }
        }

        /// <summary>
        ///  良率
        /// </summary>
        public float Yield
        {
            set
            {
                _yield = value;
                RaisePropertyChanged("Yield");
            }
            get { return _yield; }
        }

        /// <summary>
        ///  获得良率
        /// </summary>
        public float GetYield()
        {
            // OK divided by OK plus NG, from 0 to 1, and 0 when both are zero. Example: 95 OK and
            // 5 NG give 0.95. This does not update the Yield property.
            return (_numOK + _numNG == 0 ? 0f : (float)_numOK / (_numOK + _numNG));
        }

        /// <summary>
        ///  UPH
        /// </summary>
        public float Uph
        {
            set
            {
                _uph = value;
                RaisePropertyChanged("Uph");
            }
            get { return _uph; }
        }

        /// <summary>
        ///  获得UPH
        /// </summary>
        public float GetUph()
        {
            // ConsumeAll is in ticks, 10,000,000 per second, and the integer division cuts it to
            // whole seconds first. Example: 120 units over 1800 s gives 120 * 3600 / 1800 = 240.
            // Under one whole second, as after a clear, gives 0.
            return ConsumeAll / 10000000L == 0 ? 0f : Total * 3600f / (ConsumeAll / 10000000L);
        }

        // 对象信息字符串化
        public override string ToString()
        {
            return string.Format("numOK: {0}, numNG: {1}, total: {2}, yield: {3}, UPH: {4}",
               NumOK, NumNG, Total, Yield, Uph);
        }

    }
}

/*
 * Adds per-occurrence data to an exception configuration: uid, time, station name, detail, and the
 * retry, ignore and abort callbacks. Of the new properties, only EncounterTime and Detail raise
 * PropertyChanged.
 */
using System;

namespace BRARAVEL.Api.Core.Exceptions
{
    /// <summary>
    /// 描述异常信息
    /// </summary>
    public class ExceptionViewData : ExceptionConfig, System.ICloneable
    {
        private string _uid;
        private DateTime _encounterTime;
        private string _stationName;
        private string _detail;

        /// <summary>
        /// UID
        /// </summary>
        public string Uid
        {
            get => _uid;
            set => _uid = value;
        }

        /// <summary>
        /// 发生时间
        /// </summary>
        public DateTime EncounterTime
        {
            get => _encounterTime;
            set
            {
                _encounterTime = value;
                RaisePropertyChanged(nameof(EncounterTime));
            }
        }

        /// <summary>
        /// 站点名称
        /// </summary>
        public string StationName
        {
            get => _stationName;
            set => _stationName = value;
        }

        /// <summary>
        /// 异常详情
        /// </summary>
        public string Detail
        {
            get => _detail;
            set
            {
                _detail = value;
                RaisePropertyChanged(nameof(Detail));
            }
        }

        public Func<bool> RetryAction { get; set; }
        public Action IgnoreAction { get; set; }
        public Action AbortAction { get; set; }

        /// <summary>
        /// 复制数据
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, inherited ones included. The copy is shallow, so
            // strings, the three delegate properties and the PropertyChanged subscriber list are
            // shared with the original.
            return MemberwiseClone();
        }
    }
}

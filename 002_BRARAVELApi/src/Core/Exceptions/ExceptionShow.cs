/*
 * Exception entry for display, adding to the configured exception data an id, the time it
 * occurred, a station name, detail text and the callbacks for retry, ignore and abort. Only
 * EncounterTime and Detail raise change notification.
 */
using System;

namespace BRARAVEL.Api.Core.Exceptions
{
    public class ExceptionShow : ExceptionConfig, ICloneable
    {
        private string _uid;

        public string Uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private DateTime _encounterTime;

        public DateTime EncounterTime
        {
            get { return _encounterTime; }
            set
            {
                _encounterTime = value;
                RaisePropertyChanged(nameof(EncounterTime));
            }
        }

        private string _stationName;

        public string StationName
        {
            get { return _stationName; }
            set { _stationName = value; }
        }

        private string _detail;

        public string Detail
        {
            get { return _detail; }
            set
            {
                _detail = value;
                RaisePropertyChanged(nameof(Detail));
            }
        }

        public Func<bool> RetryAction { get; set; }
        public Action IgnoreAction { get; set; }

        public Action AbortAction { get; set; }

        public object Clone()
        {
            // MemberwiseClone is shallow: the copy shares the same callback delegates and strings.
            return MemberwiseClone();
        }
    }
}

/*
 * Holds the settings of one motion AO entry: identity (Id, Type, Code, Name, Catalog), device and
 * site numbers, capacity, description, unit, Radio, Offset and a TimestampSet. Id, Type, Code,
 * Name, Catalog, Desc, Radio and Offset raise PropertyChanged through Prism's BindableBase on
 * every set, even when the value is unchanged. DevNo, SiteNo, Capacity, Unit and TimestampSet only
 * store the value, so a bound view sees changes to those only when it reads them again.
 * MotionCacher keeps these objects in its MotionAos list.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Common.Data;
using BRARAVEL.Api.Common.Types;
using BRARAVEL.Api.Motion.Driver;
using System;
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Motion.Model
{
    public class MotionAO :BindableBase
    {
        private long _id;
        private string _type;
        private string _code;
        private string _name;
        private string catalog;
        private short _devNo;
        private short _siteNO;
        private short _capacity;
        private string _desc;
        private string _unit;
        private decimal radio;
        private int offset;

        private TimestampSet timestampSet;

        public long Id { get => _id; set { _id = value; RaisePropertyChanged(nameof(Id)); } }
        public string Type { get => _type; set { _type = value; RaisePropertyChanged(nameof(Type)); } }
        public string Code { get => _code; set { _code = value; RaisePropertyChanged(nameof(Code)); } }
        public string Name { get => _name; set { _name = value; RaisePropertyChanged(nameof(Name)); } }

        public string Catalog { get => catalog; set { catalog = value; RaisePropertyChanged(nameof(Catalog)); } }
        public short DevNo { get => _devNo; set { _devNo = value; } }
        public short SiteNo { get => _siteNO; set { _siteNO = value; } }
        public short Capacity { get => _capacity; set { _capacity = value; } }
        public string Desc { get => _desc; set { _desc = value; RaisePropertyChanged(nameof(Desc)); } }
        public string Unit { get => _unit; set { _unit = value; } }
        public decimal Radio { get => radio; set { radio = value; RaisePropertyChanged(nameof(Radio)); } }
        public int Offset { get => offset; set { offset = value; RaisePropertyChanged(nameof(Offset)); } }
        public MotionAO()
        {

        }

        public TimestampSet TimestampSet { get => timestampSet; set => timestampSet = value; }
    }
}

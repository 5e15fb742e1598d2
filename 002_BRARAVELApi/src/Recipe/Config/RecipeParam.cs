/*
 * Bindable recipe parameter holding a code, a string value, the value last applied, grouping
 * labels and three short flags. Code doubles as the name of the public static field that
 * RecipeParamBase.SetParameter assigns; it converts Value to that field's type and then copies
 * Value into LastValue. RecipeProfile keeps four collections of these, and
 * RecipeCacher.GetRecipeParams picks one of them from its isAdv and isMod arguments.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Recipe.Config
{
    /// <summary>
    /// 配方参数对象
    /// </summary>
    public class RecipeParam : BindableBase
    {
        private string _code;
        /// <summary>
        /// The value is applied only when this equals the name of a public static field on the
        /// concrete RecipeParamBase subclass; codes with no such field are skipped.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set
            {
                _code = value;
                RaisePropertyChanged("Code");
            }

        }

        /// <summary>
        /// Id and RecipeId raise no change notification, unlike the other properties, so bound
        /// views do not refresh when they change.
        /// </summary>
        public long Id { get; set; }

        public long RecipeId { get; set; }

        private string _group;
        public string Group
        {
            get { return _group; }
            set
            {
                _group = value;
                RaisePropertyChanged("Group");
            }
        }

        private string _station;
        public string Station
        {
            get { return _station; }
            set
            {
                _station = value;
                RaisePropertyChanged("Station");
            }
        }
        private string catalog;
        public string Catalog
        {
            get { return catalog; }
            set
            {
                catalog = value;
                RaisePropertyChanged("Catalog");
            }
        }

        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }

        private string _value;

        /// <summary>
        /// Held as text and turned into the target field's type by Convert.ChangeType when applied,
        /// for example "120" into an int field; a string that does not convert throws.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                this._value = value;
                RaisePropertyChanged("Value");
            }
        }

        private string _lastValue;
        /// <summary>
        /// SetParameter writes this only after a successful conversion and assignment, so it stays
        /// unchanged when the code has no matching field.
        /// </summary>
        public string LastValue
        {
            get { return _lastValue; }
            set
            {
                _lastValue = value;
                RaisePropertyChanged("LastValue");
            }
        }


        private string _note;

        public string Note
        {
            get { return _note; }
            set
            {
                _note = value;
                RaisePropertyChanged("Note");
            }
        }

        /// <summary>
        /// 是否开关量
        /// </summary>
        private short _isSwitch;
        public short IsSwitch
        {
            get { return _isSwitch; }
            set
            {
                _isSwitch = value;
                RaisePropertyChanged("IsSwitch");
            }
        }


        /// <summary>
        /// 是否内部私有属性参数。如程控内部变量等，不给用户暴露查看、修改权限
        /// 这里区分其目的在于，内置变量无法序列化进Sqlite数据库(因其含有特殊数据类型)，需要单独控制
        /// </summary>
        private short _isInner;
        public short IsInner
        {
            get { return _isInner; }
            set
            {
                _isInner = value;
                RaisePropertyChanged("IsInner");
            }
        }

        /// <summary>
        /// 即时生效
        /// </summary>
        private short _isInstant;
        public short IsInstant
        {
            get { return _isInstant; }
            set
            {
                _isInstant = value;
                RaisePropertyChanged("IsInstant");
            }
        }
    }
}

/*
 * Bindable speed entry within a speed group. It holds velocity, acceleration and deceleration,
 * each as a raw value and an input value, plus a ratio. RecipeCacher.GetRecipeSpeeds selects the
 * entries whose GroupId equals the Id of the group in use.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Recipe.Model
{
    /// <summary>
    /// 配方速度信息
    /// </summary>
    public class RecipeSpeed : BindableBase
    {
        public long Id { get; set; }
        public long RecipeId { get; set; }

        public string Code { get => _code; set { _code = value; } }
        public string Name { get => _name; set { _name = value; } }

        /// <summary>
        /// 长度单位
        /// </summary>
        public double Vel { 
            get => _vel;
            set { _vel = value; }
        }

        /// <summary>
        /// Only the Input properties raise a change notification; Vel, Acc, Dec, Radio, Code and
        /// Name set their fields silently, and no code here converts between an input and its raw
        /// value.
        /// </summary>
        public double VelInput { 
            get => _velInput;
            set { _velInput = value; RaisePropertyChanged("VelInput"); } }
        /// <summary>
        /// 时间单位：毫秒
        /// </summary>
        public double Acc
        {
            get => _acc;
            set { _acc = value; }
        }

        public double AccInput
        {
            get => _accInput;
            set { _accInput = value; RaisePropertyChanged("AccInput"); }
        }

        /// <summary>
        /// 长度单位
        /// </summary>
        public double Dec
        {
            get => _dec;
            set { _dec = value; }
        }
        /// <summary>
        /// 显示
        /// </summary>
        public double DecInput
        {
            get => _decInput;
            set { _decInput = value; RaisePropertyChanged("DecInput"); }
        }

        /// <summary>
        /// 相对于点动速度的比值百分比
        /// </summary>
        public double Radio
        {
            get => _radio;
            set{ _radio = value; }
        }
        private long groupId;
        /// <summary>
        /// Compared with RecipeSpeedGroup.Id in RecipeCacher.GetRecipeSpeeds to collect the speeds
        /// of a group.
        /// </summary>
        public long GroupId { get => groupId; set => groupId = value; }

        private string _code;
        private string _name;
        private double _vel;
        private double _velInput;
        private double _acc;
        private double _accInput;
        private double _dec;
        private double _decInput;
        private double _radio;
    }
}

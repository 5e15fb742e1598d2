/*
 * Serializable per-axis offset. Because serialization is OptIn, Json.NET writes and reads only
 * Difference and AxisNo, and Clone builds a separate object holding both values.
 */
using System;
using Prism.Mvvm;
using Newtonsoft.Json;

namespace BRARAVEL.Api.Recipe.Model
{
    /// <summary>
    /// 偏移量是一个相对值
    /// 加在配方指定点位坐标系后，构造出新的配方坐标系
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RecipeOffsetPosition : BindableBase, ICloneable
    {
        private double _difference;
        [JsonProperty]
        public double Difference
        {
            get { return _difference; }
            set
            {
                // Rounds to three decimals on every set, including JSON reads and Clone, so
                // 12.34567 is stored as 12.346.
                _difference = Math.Round(value, 3);
                RaisePropertyChanged("Difference");
            }
        }

        private short _axisNo;
        [JsonProperty]
        public short AxisNo
        {
            get { return _axisNo;}
            // AxisNo raises no change notification.
            set { _axisNo = value;}
        }
        public object Clone()
        {
            RecipeOffsetPosition recipeOffsetPosition = new RecipeOffsetPosition
            {
                AxisNo = this.AxisNo,
                Difference = this.Difference,
            };
            return recipeOffsetPosition;
        }
    }

}

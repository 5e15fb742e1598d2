/*
 * One axis coordinate of a recipe point. Position and Offset are rounded to three decimals, and
 * together with AxisNo they are the only members Json.NET serializes; FixsetVal, MotionAxis and
 * SpeedCode exist only in memory. PosVal and PosValFixset add these layers together on each read.
 */
using System;
using Prism.Mvvm;
using BRARAVEL.Api.Motion.Model;
using BRARAVEL.Api.Recipe.Config;
using BRARAVEL.Api.Core;
using Newtonsoft.Json;

namespace BRARAVEL.Api.Recipe.Model
{
    [JsonObject(MemberSerialization.OptIn)]
    public class RecipePointPosition : BindableBase,ICloneable
    {

        private short _axisNo;
        /// <summary>
        /// 索引
        /// </summary>
        [JsonProperty]
        public short AxisNo
        {
            get => _axisNo;
            set
            {
                _axisNo = value;
                RaisePropertyChanged("AxisNo");
            }
        }
        public MotionAxis MotionAxis { get; set; }

        /// <summary>
        /// 坐标点绝对位置
        /// </summary>
        private double _position;
        [JsonProperty]
        public double Position { get => _position; set { _position = Math.Round(value, 3); RaisePropertyChanged("Position"); } }

        /// <summary>
        /// 偏移量，配方加工过程中施加的视觉或者其他人为偏差量
        /// </summary>
        private double _offset;
        [JsonProperty]
        public double Offset { get => _offset; set { _offset=Math.Round(value, 3); RaisePropertyChanged("Offset"); } }

        /// <summary>
        /// 飞拍补偿值
        /// </summary>
        private double _fixsetVal;
        /// <summary>
        /// Written by RecipePoint.Fixset and ClearFixset; raises no change notification.
        /// </summary>
        public double FixsetVal { get => _fixsetVal; set { _fixsetVal = value; } }

        /// <summary>
        /// With Position 10.5, Offset 0.25 and FixsetVal 0.1, PosVal is 10.75 and PosValFixset is
        /// about 10.85; neither sum is rounded or notified.
        /// </summary>
        public double PosVal => Position + Offset;
        public double PosValFixset => PosVal + FixsetVal;

        public string SpeedCode { get;set; }

        /// <summary>
        /// FixsetVal is not carried over, so the clone starts at 0, and the clone gets the same
        /// MotionAxis as the source.
        /// </summary>
        public object Clone()
        {
            RecipePointPosition recipePointPosition = new RecipePointPosition
            {
                AxisNo = this.AxisNo,
                MotionAxis = this.MotionAxis,
                Position = this.Position,
                Offset = this.Offset,
                SpeedCode = this.SpeedCode
            };

            return recipePointPosition;   
        }
    }
}

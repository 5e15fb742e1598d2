/*
 * Axis condition. Setting Code looks up the axis model in the "default" MotionCacher, and Match
 * applies a predicate to that model at run time.
 */
using log4net;
using BRARAVEL.Api.Core;
using System;

namespace BRARAVEL.Api.Motion.Model
{
    // 主要用于轴是否在特定位置的监控


    public class AxisCnd
    {
        /// <summary>
        /// Field initializers run before Make's object initializer, so this cacher is ready when
        /// the Code setter uses it. Each AxisCnd resolves its own reference.
        /// </summary>
        private readonly MotionCacher motionCacher = ObjectFactory.Resolve<MotionCacher>("default");
        public short Type { get; set; } = 0;
        private string _code;

        public Func<MotionAxis, bool> CndExpress { get; set; }
        public MotionAxis DataModel { get; set; }

        protected static readonly Common.Logger.ILogger log = Common.Logger.LogFactory.Get("I:\\BRARAVEL.API-v3\\BRARAVEL.API\\Motion\\Model\\AxisCnd.cs");

        public static AxisCnd Make(string code)
            => new AxisCnd { 
                Code = code
            };

        public static AxisCnd Make(string code, Func<MotionAxis, bool> cndExpress)
            => new AxisCnd {
                Code = code,
                CndExpress = cndExpress
            };

        // 运行时匹配条件
        public bool Match() => CndExpress(DataModel);

        /// <summary>
        /// This overload ignores CndExpress, so it also works for conditions built with the
        /// one-argument Make, which leaves CndExpress unset.
        /// </summary>
        public bool Match(Func<MotionAxis, bool> cndExpress) => cndExpress(DataModel);


        /// <summary>
        /// Setting Code also replaces DataModel, so the condition always tests the axis registered
        /// under the latest code.
        /// </summary>
        public string Code{
            get => _code;
            set
            {
                _code = value;
                DataModel = motionCacher.GetMotionAxis(_code);
            }
        }


    }
}

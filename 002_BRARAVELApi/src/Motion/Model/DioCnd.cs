/*
 * Digital IO conditions. Setting Code resolves the MotionIO model from the "default" MotionCacher,
 * Match runs a predicate against that model, and Reset clears its value history. MotionCnd offers
 * a Where() entry point that returns a condition builder.
 */
using System;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Motion.Config;

namespace BRARAVEL.Api.Motion.Model
{
    // Dio 输入输出条件
    public class DioCnd
    {
        /// <summary>
        /// The field is static, so every DioCnd shares one cacher reference, resolved once when the
        /// type is first used.
        /// </summary>
        private static readonly MotionCacher motionCacher = ObjectFactory.Resolve<MotionCacher>("default");

        public Func<MotionIO, bool> CndExpress { get; set; }

        public MotionIO DataModel { get; set; }

        public static DioCnd Make(string code) =>
            new DioCnd
            {
                Code = code
            };
        public static DioCnd Make(string code, Func<MotionIO, bool> cndExpress) =>
            new DioCnd
            {
                Code = code,
                CndExpress = cndExpress
            };

        // 运行时匹配条件
        public static bool Match(string code, Func<MotionIO, bool> cndExpress) => cndExpress(motionCacher.GetMotionDio(code));

        /// <summary>
        /// Needs CndExpress, which the two-argument Make sets. It tests the model found when Code
        /// was last set.
        /// </summary>
        public bool Match() => CndExpress(DataModel);

        /// <summary>
        /// Uses the given predicate instead of CndExpress, so it also works after the one-argument
        /// Make.
        /// </summary>
        public bool Match(Func<MotionIO, bool> cndExpress) => cndExpress(DataModel);

        /// <summary>
        /// The null-conditional call makes Reset do nothing when DataModel is null.
        /// </summary>
        public void Reset()
        {
            DataModel?.Reset();
        }

        private string _code;
        /// <summary>
        /// Setting Code replaces DataModel with the cacher's IO for that code, so changing Code
        /// retargets the condition.
        /// </summary>
        public string Code { 
            get => _code;
            set {
                _code = value;
                DataModel = motionCacher.GetMotionDio(_code);
            } 
        }
    }


    public class MotionCnd
    {
        /// <summary>
        /// Each call returns a new, empty CndExpress.
        /// </summary>
        public static CndExpress Where() => new CndExpress();

        public class CndExpress { 
            public string DioName { get; set; }
            public string Expression { get; set; }

            /*
             * 单个 相等条件
             */
            public CndExpress Eq(string dioName, object value)
            {
                return null;
            }

            /*
             * 单个 大于等于条件
             */
            public CndExpress Ge(string dioName,object value)
            {
                return null;
            }

            /*
             * 单个 小于等于条件
             */
            public CndExpress Le(string dioName, object value)
            {
                return null;
            }

        }    
    }
}

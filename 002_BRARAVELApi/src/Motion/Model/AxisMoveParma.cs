/*
 * Axis move settings: velocity limits, acceleration and deceleration with their times, an
 * overtravel ratio, a target absolute position and a final velocity.
 */
using System;

namespace BRARAVEL.Api.Motion.Model
{
    public class AxisMoveParma
    {
        public Int32 MinVel { get; set; }
        public Int32 MaxVel { get; set; }
        public Int32 StopVel { get; set; }
        /// <summary>
        /// 加速度
        /// </summary>
        public Int32 Acc { get; set; }
        /// <summary>
        /// 减速度
        /// </summary>
        public Int32 Dec { get; set; }
        /// <summary>
        /// 加速时间
        /// </summary>
        public double Tacc { get; set; }
        /// <summary>
        /// 减速度时间
        /// </summary>
        public double Tdec { get; set; }
        /// <summary>
        /// 超距离的比例，由于轴在校准工作流程中增加了一定的容错范围，防止超出位置软限制，特定设置该比率
        /// </summary>
        public double Radio { get; set; }
        /// <summary>
        /// 轴定位的绝对位置
        /// </summary>
        public double Pos { get; set; }
        /// <summary>
        /// 轴定位点，最终的移动速度
        /// </summary>
        public double FinalVel { get; set; }



        /// <summary>
        /// The text shows only MaxVel, Acc, Dec and Radio. For example, MaxVel 1000, Acc 50, Dec 50
        /// and Radio 1.2 give "vel: 1000, acc: 50, dec: 50, radio: 1.2".
        /// </summary>
        public override string ToString()
        {
            return string.Format("vel: {0}, acc: {1}, dec: {2}, radio: {3}", MaxVel, Acc, Dec, Radio);
        }
    }
}

/*
 * Contract for capturing axis and IO definitions and comparing them. Capture takes two flags, and
 * Load returns the axis and IO lists. Check compares the definitions, and its overloads accept
 * custom match functions. The last overload returns the mismatches as pairs named chkAxis and
 * rtmAxis, and chkIO and rtmIO.
 */
using BRARAVEL.Api.Motion.Model;
using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion.Control
{
    public interface IMotionCapture
    {
        void Capture(bool axisState,bool doState);
        void Load(out List<MotionAxis> motionAxes, out List<MotionIO> motionIOs);
        /// <summary>
        /// Overload that takes no comparers and returns a result flag plus the axis and IO lists
        /// through out parameters.
        /// </summary>
        bool Check(out List<MotionAxis> motionAxes, out List<MotionIO> motionIOs);

        /// <summary>
        /// 比较轴定义和IO定义
        /// </summary>
        /// <param name="axisDiffCmp">轴差异比较函数,返回true表示匹配，返回false表示不匹配,
        /// 如果为null则使用默认的比较不匹配报错</param>
        /// <param name="ioDiffCmp">IO差异比较函数,返回true表示匹配，返回false表示不匹配,
        /// 如果为null则使用默认的比较不匹配报错</param>
        /// <returns>
        /// 有不匹配项返回false，否则返回true
        /// </returns>
        bool Check(Func<MotionAxis, MotionAxis, bool> axisDiffCmp,
                          Func<MotionIO, MotionIO, bool> ioDiffCmp,
                          out List<MotionAxis> motionAxes,
                          out List<MotionIO> motionIOs);
        /// <summary>
        /// 比较轴和ＩＯ，返回不匹配的轴和ＩＯ
        /// </summary>
        /// <param name="axisDiffCmp">轴差异比较函数,返回true表示匹配，返回false表示不匹配,
        /// 如果为null则使用默认的比较不匹配报错</param>
        /// <param name="ioDiffCmp">IO差异比较函数,返回true表示匹配，返回false表示不匹配,
        /// 如果为null则使用默认的比较不匹配报错</param>
        /// <param name="mismatchAxes">返回不匹配的轴</param>
        /// <param name="mismatchIOs">返回不匹配的ＩＯ</param>
        /// <returns>
        /// 有不匹配项返回false，否则返回true
        /// </returns>
        bool Check(Func<MotionAxis, MotionAxis, bool> axisDiffCmp,
                          Func<MotionIO, MotionIO, bool> ioDiffCmp,
                          out List<(MotionAxis chkAxis, MotionAxis rtmAxis)> mismatchAxes,
                          out List<(MotionIO chkIO, MotionIO rtmIO)> mismatchIOs);
    }

}

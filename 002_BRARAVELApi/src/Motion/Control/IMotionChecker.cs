/*
 * Condition checking contract: DI and axis conditions are set as lists or as single items. A
 * caller predicate is then checked in fast or low mode, with optional success and timeout
 * callbacks and a default timeout of 5000.
 */
using BRARAVEL.Api.Motion.Model;
using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Motion.Control
{
    public interface IMotionChecker 
    {
        /// <summary>
        /// Both lists default to null, so this overload can be called with no arguments, while the
        /// next two take only one kind of list.
        /// </summary>
        void SetCnds(List<DioCnd> diCnds=null, List<AxisCnd> axisCnds=null);
        void SetCnds(List<DioCnd> diCnds);
        void SetCnds(List<AxisCnd> axisCnds);
        /// <summary>
        /// Single-condition counterpart, where either argument may be left at its null default.
        /// </summary>
        void SetCnd(DioCnd diCnd=null, AxisCnd axisCnd=null);

        /// <summary>
        /// 快速检测状态模式,检测到状态满足条件执行动作
        /// </summary>
        /// <param name="checkCnd">状态检测条件</param>
        /// <param name="onSuccess">检测成功回掉</param>
        /// <param name="onTimeout">超时回调</param>
        void CheckStatusFastMode(Func<bool> checkCnd,Action onSuccess=null,Action onTimeout=null,int timeout= 5000);

        /// <summary>
        /// 低性能检测状态模式,超时后不会轻易退出
        /// </summary>
        /// <param name="checkCnd">状态检测条件</param>
        /// <param name="onSuccess">检测成功回掉</param>
        /// <param name="onTimeout">超时回调</param>
		void CheckStatusLowMode(Func<bool> checkCnd,Action onSuccess=null,Action onTimeout=null, int timeout= 5000);


    }
}

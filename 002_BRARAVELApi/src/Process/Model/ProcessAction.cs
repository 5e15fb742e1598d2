/*
 * Base for an action tied to a ProcessStation: subclasses must supply the reset check, the reset
 * and the initialisation, while self-check, prepare, pause, resume and stop are optional hooks
 * that do nothing by default. An optional SafeChecker predicate is carried alongside for callers
 * to consult.
 */
using System;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Core;
using BRARAVEL.Api.Motion.Control;

namespace BRARAVEL.Api.Process.Model
{
    public abstract class ProcessAction
    {
        public ProcessStation ProcessStation { get; set; }

        public Func<bool> SafeChecker { get; set; }

        /// <summary>
        /// Both services are resolved from ObjectFactory once, when each instance is constructed,
        /// not on each use.
        /// </summary>
        protected readonly IMotionChecker motionChecker = ObjectFactory.Resolve<IMotionChecker>();
        protected readonly IMotionControl motionControl = ObjectFactory.Resolve<IMotionControl>();

        /// <summary>
        /// 自检
        /// </summary>
        public virtual void SelfCheck()
        {
        }

        /// <summary>
        /// 准备任务
        /// </summary>
        public virtual void Prepare()
        {
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public virtual void Pause()
        {
        }

        /// <summary>
        /// 恢复
        /// </summary>
        public virtual void Resume()
        {
        }

        /// <summary>
        /// 停止
        /// </summary>
        public virtual void Stop()
        {
        }

        /// <summary>
        /// 复位判断
        /// </summary>
        public abstract bool ResetCheck();

        /// <summary>
        /// 复位
        /// </summary>
        public abstract void Reset();

        /// <summary>
        /// 初始化
        /// </summary>
        public abstract void Init();
    }
}

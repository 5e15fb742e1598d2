/*
 * Builds a flow of steps through chained calls. Each builder owns a root SequenceStep; every
 * instance method creates one step with a fresh CommonUtil.StringId, appends it to that root's
 * Children and returns it. The static helpers make a throwaway builder named after the step and
 * return only the created step. Loop and If build their bodies in temporary builders and copy
 * those roots' children into the new step, so the temporary roots and their suffixed names are
 * dropped. Wait, loop and branch conditions become LeafCnd objects, each with its own new
 * CndContext.
 */
using System;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Process.Cnds;

namespace BRARAVEL.Api.Process.Flows
{
    public class StepBuilder
    {
        /// <summary>
        /// Receives every step the instance methods create; the roots of nested builders serve only
        /// as a source for copying.
        /// </summary>
        private readonly SequenceStep rootStep;

        /// <summary>
        /// 步骤入口
        /// </summary>
        /// <param name="name">步骤名称</param>
        public StepBuilder(string name)
        {
            rootStep = new SequenceStep()
            {
                Id = CommonUtil.StringId(),
                Name = name
            };
        }

        /// <summary>
        /// 步骤入口
        /// </summary>
        /// <param name="name">步骤名称</param>
        public static SequenceStep Build(string name, Action<StepBuilder> action)
        {
            // The root is returned after the delegate finishes, holding every step the delegate
            // appended, in call order.
            var stepBuilder = new StepBuilder(name);
            action(stepBuilder);
            return stepBuilder.rootStep;
        }

        #region 动作步骤

        /// <summary>
        /// 动作步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="enterCnd">动作进入条件</param>
        /// <param name="action">动作</param>
        public static ActionStep ActionStep(string name, Cnd enterCnd = null, Action<StepFlowContext> action = null)
        {
            // The builder's root is discarded, so the step belongs to no sequence until a caller
            // adds it.
            return new StepBuilder(name).Action(name, enterCnd, action);
        }

        /// <summary>
        /// 动作步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="enterCnd">动作进入条件</param>
        /// <param name="action">动作</param>
        public ActionStep Action(string name, Cnd enterCnd, Action<StepFlowContext> action)
        {
            // A null action leaves Action null; otherwise the stored delegate passes the Context
            // of the object it receives to the given action.
            var step = new ActionStep()
            {
                Id = CommonUtil.StringId(),
                Name = name,
                EnterCnd = enterCnd,
                Action = action == null ? null : flow => action(flow.Context)
            };
            // Links the enter condition's context back to this step; a null condition or null
            // context skips the link.
            if (enterCnd != null && enterCnd.StepCndContext != null)
            {
                enterCnd.StepCndContext.Step = step;
            }
            rootStep.Children.Add(step);
            return step;
        }

        #endregion

        #region 等待步骤

        /// <summary>
        /// 等待步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="waitCnd">等待条件</param>
        /// <param name="timeoutMs">超时时间，ms</param>
        public static WaitStep WaitStep(string name, Func<bool> waitCnd, int timeoutMs = 5000)
        {
            return new StepBuilder(name).Wait(name, waitCnd, timeoutMs);
        }

        /// <summary>
        /// 等待步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="waitCnd">等待条件</param>
        /// <param name="timeoutMs">超时时间，ms</param>
        public WaitStep Wait(string name, Func<bool> waitCnd, int timeoutMs = 5000)
        {
            // timeoutMs is stored unchanged as Timeout, 5000 when omitted.
            var step = new WaitStep()
            {
                Id = CommonUtil.StringId(),
                Name = name,
                Timeout = timeoutMs,
                WaitCnd = new LeafCnd(name, new CndContext(), waitCnd)
            };
            rootStep.Children.Add(step);
            return step;
        }

        #endregion

        #region 循环步骤

        /// <summary>
        /// 循环步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="exitCnd">退出循环条件</param>
        /// <param name="action">循环动作</param>
        public static LoopStep LoopStep(string name, Func<bool> exitCnd, Action<StepBuilder> action)
        {
            return new StepBuilder(name).Loop(name, exitCnd, action);
        }

        /// <summary>
        /// 循环步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="exitCnd">退出循环条件</param>
        /// <param name="action">循环动作</param>
        public LoopStep Loop(string name, Func<bool> exitCnd, Action<StepBuilder> action)
        {
            // The body is built first in a separate builder, so its steps never land in this
            // builder's root.
            var loopAction = new StepBuilder(name + "_Action");
            action(loopAction);

            var step = new LoopStep()
            {
                Id = CommonUtil.StringId(),
                Name = name,
                ExitCnd = new LeafCnd(name, new CndContext(), exitCnd)
            };
            // For example, a body that calls Action then Wait gives BodySteps holding that action
            // step and then that wait step.
            step.BodySteps.AddRange(loopAction.rootStep.Children);
            rootStep.Children.Add(step);
            return step;
        }

        #endregion

        #region 分支步骤

        /// <summary>
        /// 分支步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="branchCnd">分支条件</param>
        /// <param name="trueAction">条件为True时执行的动作</param>
        /// <param name="falseAction">:条件为False时执行的动作</param>
        public static BranchStep BranchStep(string name, Func<bool> branchCnd, Action<StepBuilder> trueAction, Action<StepBuilder> falseAction = null)
        {
            return new StepBuilder(name).If(name, branchCnd, trueAction, falseAction);
        }

        /// <summary>
        /// 分支步骤
        /// </summary>
        /// <param name="name">步骤名称</param>
        /// <param name="branchCnd">分支条件</param>
        /// <param name="trueAction">条件为True时执行的动作</param>
        /// <param name="falseAction">:条件为False时执行的动作</param>
        public BranchStep If(string name, Func<bool> branchCnd, Action<StepBuilder> trueAction, Action<StepBuilder> falseAction = null)
        {
            var step = new BranchStep()
            {
                Id = CommonUtil.StringId(),
                Name = name,
                BranchCnd = new LeafCnd(name, new CndContext(), branchCnd)
            };

            var trueBuilder = new StepBuilder(name + "_True");
            // A null trueAction adds nothing to TrueSteps.
            trueAction?.Invoke(trueBuilder);
            step.TrueSteps.AddRange(trueBuilder.rootStep.Children);

            // Without falseAction no false builder is made and nothing is added to FalseSteps.
            if (falseAction != null)
            {
                var falseBuilder = new StepBuilder(name + "_False");
                falseAction?.Invoke(falseBuilder);
                step.FalseSteps.AddRange(falseBuilder.rootStep.Children);
            }

            // The branch is appended after both bodies are built, so nested steps sit inside it
            // rather than beside it.
            rootStep.Children.Add(step);
            return step;
        }

        #endregion
    }
}

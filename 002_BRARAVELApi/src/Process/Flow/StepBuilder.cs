/*
 * Builds step trees fluently: each builder owns a root SequenceStep, and every Action, Wait, Loop
 * or If call creates a step with a new id from CommonUtil.StringId, appends it to that root in
 * call order and returns it. Loop and If run their callbacks on child builders, copy the children
 * those produce into the new step and discard the child roots. The static helpers make a single
 * call on a throwaway builder and return just the new step.
 */
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Process.Flow.Cnds;
using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow
{
    public class StepBuilder
    {
        private readonly SequenceStep rootStep;


        public StepBuilder(string name)
        {
            rootStep = new SequenceStep
            {
                Id = CommonUtil.StringId(),
                Name = name
            };
        }

        /// <summary>
        /// Runs the callback against a new builder and returns its root, so the order of calls
        /// inside the callback is the order of Children.
        /// </summary>
        public static SequenceStep Build(string name, Action<StepBuilder> action)
        {
            var step = new StepBuilder(name);
            action(step);
            return step.rootStep;
        }

        /// <summary>
        /// The throwaway builder's root also receives the step, but only the step is returned.
        /// </summary>
        public static ActionStep ActionStep(string name, Cnds.Cnd enterCnd = null, Action<StepFlowContext> action = null)
        {
            return new StepBuilder(name).Action(name, enterCnd, action);

        }

        public ActionStep Action(string name, Cnd enterCnd, Action<StepFlowContext> action)
        {
            var step = new ActionStep
            {
                Id = CommonUtil.StringId(),
                Name = name,
                EnterCnd = enterCnd,
                Action = action
            };
            // Points the condition's context back at the step it guards; a condition without a
            // context is left as it is.
            if (enterCnd != null && enterCnd.StepCndContext != null)
            {
                enterCnd.StepCndContext.Step = step;
            }
            rootStep.Children.Add(step);
            return step;
        }


        public static WaitStep WaitStep(string name, Func<bool> waitCnd, int timeoutMs = 5000)
        {
            return new StepBuilder(name).Wait(name, waitCnd, timeoutMs);
        }

        /// <summary>
        /// Wraps the predicate in a leaf condition with a context that has no parent; the 5000 ms
        /// default here replaces the WaitStep default of 30000, and Interval stays 20.
        /// </summary>
        public WaitStep Wait(string name, Func<bool> waitCnd, int timeoutMs = 5000)
        {
            var step = new WaitStep
            {
                Id = CommonUtil.StringId(),
                Name = name,
                Timeout = timeoutMs,
                WaitCnd = new LeafCnd(name, new CndContext(null), waitCnd)
            };
            rootStep.Children.Add(step);
            return step;
        }

        public static LoopStep LoopStep(string name, Func<bool> exitCnd, Action<StepBuilder> action)
        {
            return new StepBuilder(name).Loop(name, exitCnd, action);
        }

        public LoopStep Loop(string name, Func<bool> exitCnd, Action<StepBuilder> action)
        {
            // The body callback runs on a separate builder before the LoopStep exists, so body
            // steps never enter this root directly.
            var action_step = new StepBuilder(name + "_Action");
            action(action_step);
            var step = new LoopStep
            {
                Id = CommonUtil.StringId(),
                Name = name,
                ExitCnd = new LeafCnd(name, new CndContext(null), exitCnd)
            };
            step.BodySteps.AddRange(action_step.rootStep.Children);
            rootStep.Children.Add(step);
            return step;
        }


        public static BranchStep BranchStep(string name, Func<bool> branchCnd, Action<StepBuilder> trueAction, Action<StepBuilder> falseAction = null)
        {
            return new StepBuilder(name).If(name, branchCnd, trueAction, falseAction);
        }

        public BranchStep If(string name, Func<bool> branchCnd, Action<StepBuilder> trueAction, Action<StepBuilder> falseAction = null)
        {
            var step = new BranchStep
            {
                Id = CommonUtil.StringId(),
                Name = name,
                BranchCnd = new LeafCnd(name, new CndContext(null), branchCnd)
            };

            // A null trueAction leaves TrueSteps empty; a null falseAction skips the false
            // builder, leaving FalseSteps empty.
            var true_step = new StepBuilder(name + "_True");
            trueAction?.Invoke(true_step);
            step.TrueSteps.AddRange(true_step.rootStep.Children);

            if (falseAction != null)
            {
                var false_step = new StepBuilder(name + "_False");
                falseAction(false_step);
                step.FalseSteps.AddRange(false_step.rootStep.Children);
            }
            rootStep.Children.Add(step);
            return step;
        }
    }
}

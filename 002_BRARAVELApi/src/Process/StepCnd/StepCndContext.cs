/*
 * Builds condition trees through chained calls. And and Or run their callback on a new child
 * context and wrap what it collected, so nested callbacks produce nested nodes.
 */
using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.StepCnd {

    public class StepCndContext {

        /// <summary>
        /// Conditions in the order they were added. BuildRoot copies them, so adding more later
        /// does not change a root that is already built.
        /// </summary>
        public List<IStepCnd> StepCnds { get; } = new List<IStepCnd>();

        /// <summary>
        /// 叶节点条件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public StepCndContext Leaf(string name, Func<bool> func) {
            StepCnds.Add(new StepLeafCnd(name, func));
            return this;
        }

        /// <summary>
        /// 与节点条件
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public StepCndContext And(string name, Action<StepCndContext> build) {
            StepCndContext stepCndCtx = new StepCndContext();
            build(stepCndCtx);
            // An empty callback produces an AND with no children, which evaluates true.
            StepCnds.Add(new StepAndCnd(name, stepCndCtx.StepCnds.ToArray()));
            return this;
        }

        /// <summary>
        /// 或节点条件
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public StepCndContext Or(string name, Action<StepCndContext> build) {
            StepCndContext stepCndCtx = new StepCndContext();
            build(stepCndCtx);
            // An empty callback here produces an OR that evaluates false.
            StepCnds.Add(new StepOrCnd(name, stepCndCtx.StepCnds.ToArray()));
            return this;
        }

        public IStepCnd BuildRoot(string name = "Root") {
            return new StepAndCnd(name, StepCnds.ToArray());
        }
    }
}

/*
 * Inverts one wrapped condition. It keeps the child's result as its only child, so the tree shows
 * both values.
 */
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.StepCnd {
    /// <summary>
    /// 非节点条件
    /// </summary>
    public class StepNotCnd : IStepCnd {
        private readonly IStepCnd condition;

        public string Name { get; }

        public StepNotCnd(string name, IStepCnd stepCnd) {
            Name = name;
            condition = stepCnd;
        }

        /// <summary>
        /// 条件计算
        /// </summary>
        /// <returns></returns>
        public StepCndResult Evaluate() {
            // The child is always evaluated first. For example, a child value of true gives this
            // node false, with the true child attached.
            StepCndResult child = condition.Evaluate();
            return new StepCndResult {
                Name = Name,
                Type = StepCndType.Not,
                Value = !child.Value,
                Children = new List<StepCndResult> { child }
            };
        }
    }
}

/*
 * Wraps a boolean function as a leaf condition whose result has no children.
 */
using System;

namespace BRARAVEL.Api.Process.StepCnd {
    /// <summary>
    /// 叶节点条件
    /// </summary>
    public class StepLeafCnd : IStepCnd {
        private readonly Func<bool> func;

        public string Name { get; }

        public StepLeafCnd(string name, Func<bool> func) {
            Name = name;
            this.func = func;
        }

        /// <summary>
        /// 条件计算
        /// </summary>
        /// <returns></returns>
        public StepCndResult Evaluate() {
            // The function runs again on every Evaluate call, so the value reflects the state at
            // that moment. An exception it throws propagates up through the parent's Evaluate.
            bool val = this.func();
            return new StepCndResult {
                Name = Name,
                Type = StepCndType.Leaf,
                Value = val
            };
        }
    }
}

/*
 * Combines child conditions with logical OR and records every child result under one parent node.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRARAVEL.Api.Process.StepCnd {
    /// <summary>
    /// 或节点条件
    /// </summary>
    public class StepOrCnd : IStepCnd {
        private readonly List<IStepCnd> conditions;

        public string Name { get; }

        public StepOrCnd(string name, params IStepCnd[] stepCnds) {
            Name = name;
            conditions = stepCnds.ToList();
        }

        /// <summary>
        /// 条件计算
        /// </summary>
        /// <returns></returns>
        public StepCndResult Evaluate() {
            // Starts false so an empty list yields false.
            StepCndResult parent = new StepCndResult {
                Name = Name,
                Type = StepCndType.Or,
                Value = false
            };

            // This loop does not short-circuit: children after the first true one still run and
            // are recorded. For example, true then false gives true with two children.
            foreach (IStepCnd cnd in conditions) {
                StepCndResult child = cnd.Evaluate();
                parent.Children.Add(child);
                if (child.Value) {
                    parent.Value = true;
                }
            }

            return parent;
        }
    }
}

/*
 * Combines child conditions with logical AND and returns a result tree: the root holds the
 * combined value, and the children hold every child's own result in registration order. Each child
 * is evaluated on every call with no short-circuit, so each leaf function runs each time.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRARAVEL.Api.Process.StepCnd {
    /// <summary>
    /// 与节点条件
    /// </summary>
    public class StepAndCnd : IStepCnd {

        private readonly List<IStepCnd> conditions;

        public string Name { get; }

        public StepAndCnd(string name, params IStepCnd[] stepcnds) {
            Name = name;
            conditions = stepcnds.ToList();
        }

        /// <summary>
        /// 条件计算
        /// </summary>
        /// <returns></returns>
        public StepCndResult Evaluate() {

            // Starts true so an empty list yields true. For example, children false and true give
            // false.
            StepCndResult parent = new StepCndResult {
                Name = Name,
                Type = StepCndType.And,
                Value = true
            };

            foreach (IStepCnd cnd in conditions) {
                StepCndResult child = cnd.Evaluate();
                parent.Children.Add(child);
                if (!child.Value) {
                    parent.Value = false;
                }
            }

            return parent;
        }
    }
}

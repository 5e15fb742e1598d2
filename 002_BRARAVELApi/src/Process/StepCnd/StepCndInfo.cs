using System.Collections.Generic;

namespace BRARAVEL.Api.Process.StepCnd {
    /// <summary>
    /// 步骤条件类型
    /// </summary>
    public enum StepCndType {
        /// <summary>
        /// Leaf results have no children; And and Or keep one child per operand, Not keeps exactly
        /// one.
        /// </summary>
        Leaf,
        And,
        Or,
        Not
    }

    /// <summary>
    /// 流程步骤条件信息
    /// </summary>
    public class StepCndResult {

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public bool Value { get; set; }

        /// <summary>
        /// 条件类型
        /// </summary>
        public StepCndType Type { get; set; }

        /// <summary>
        /// 条件子节点集合
        /// </summary>
        public List<StepCndResult> Children { get; set; } = new List<StepCndResult>();
    }
}

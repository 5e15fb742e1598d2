/*
 * One node of a condition result tree, holding its name, type, value and execution state (Idle at
 * start) and a non-null, initially empty list of child results.
 */
using System.Collections.Generic;


namespace BRARAVEL.Api.Process.Cnds
{
    public class CndResult
    {
        public string Name { get; set; }
        public CndExecState ExecState { get; set; } = CndExecState.Idle; // 此节点的执行状态
        public bool Value { get; set; } // 此节点结果值
        public CndType Type { get; set; } // 此节点的类型

        public List<CndResult> Children { get; set; } = new List<CndResult>(); // 子节点的结果值
    }

}

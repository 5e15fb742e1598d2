using System;


namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// StepFlow的跳转关系
    /// </summary>
    public class StepTransition
    {
        public string Name { get; set; }
        public string FromStepId { get; set; } // 跳起点StepId
        public string ToStepId { get; set; }  // 跳到终止点StepId
        /// <summary>
        /// 用于控制后继步骤是否被选中
        /// </summary>  
        public Func<StepFlowContext ,StepResult,bool> Condition { get; set; } // 选中条件（为空表示直接跳转到指定步骤）
    }
}

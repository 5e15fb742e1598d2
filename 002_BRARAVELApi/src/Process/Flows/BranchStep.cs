/*
 * Branch step in which BranchCnd chooses between the TrueSteps and FalseSteps lists.
 */
using BRARAVEL.Api.Process.Cnds;
using System.Collections.Generic;


namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// 定义一个条件结果分支
    /// </summary>
    public class BranchStep : Step
    {
        public override string TypeText => "结果分支";
        public Cnd BranchCnd { get; set; } // 分支条件

        /// <summary>
        /// Both lists are getter-only and created empty, so callers can add to them but cannot
        /// replace them or set them to null.
        /// </summary>
        public List<Step> TrueSteps { get; } = new List<Step>();  // 条件结果为True所包含的前序Step集                                                  
        public List<Step> FalseSteps { get; } = new List<Step>();  // 条件结果为False所包含的前序Step集 
    }
}

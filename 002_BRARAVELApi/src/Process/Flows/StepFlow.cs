/*
 * A station's step flow: a name, the start step id, steps keyed by string id, the transitions
 * between them, a status, an active flag, a runtime and a context. Steps and Transitions are
 * created empty and can only be filled, not replaced. Runtime and Context stay null until
 * assigned. Only Status raises PropertyChanged.
 */
using Prism.Mvvm;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// 描述一个站完成 Entry -> Step(s) -> Exit的职责链
    /// </summary>
    public class StepFlow:BindableBase
    {
        public string Name { get; set; } // 定义此流程的名称
        public string StartId { get; set; } // 流程的启动步骤ID
        public Dictionary<string,Step> Steps { get;  } = new Dictionary<string, Step>(); // 包含此流程的所有步骤
        public List<StepTransition> Transitions { get;  } = new List<StepTransition>(); // 步骤的跳转关系

        private StepFlowStatus status;
        public StepFlowStatus Status // 流程的状态
        {
            get => status;
            set
            {
                status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }
        /// <summary>
        /// 表示此流程是否激活(注：站在当前时间点下)
        /// </summary>
        public bool IsActived { get; set; }
        public StepFlowRuntime Runtime { get; set; }
        /// <summary>
        /// 此流程的运行时，由StepFlowRunner去处理传入和传出参数
        /// </summary>
        public StepFlowContext Context { get; set; }

    }
}

/*
 * Live state of one station: the flow runner, the status, the active flow, the mailbox, the task
 * token and a reset-done flag. All start at their defaults (null references, the default status,
 * ResetDone false), and none of them raises change notifications.
 */
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process.Coords;
using BRARAVEL.Api.Process.Flows;


namespace BRARAVEL.Api.Process.Stations
{
    /// <summary>
    /// 描述Station运行时的动态实况
    /// </summary>
    public class StationRuntime
    {
        public IStepFlowRunner StepFlowRunner { get; set; } // 关联的流水线执行器
        public StationStatus Status { get; set; } // 站点状态
        public StepFlow ActiveFlow { get; set; } // 当前active的流程（运行中的流程）
        public CoordMailbox Mailbox { get; set; } // 流程执行器读取的数据
        public TaskToken TaskToken { get; set; } // 任务Token，用于控制流程的执行
        public bool ResetDone { get; set; } // 重置完成标志
        
    }
}

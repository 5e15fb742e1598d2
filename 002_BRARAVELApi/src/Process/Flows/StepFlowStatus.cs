/*
 * Run states of a step flow, each with a Display name from DataAnnotations; for example, Idle
 * shows as 已停止.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Process.Flows
{
    public enum StepFlowStatus
    {
        [Display(Name = "已停止")]
        Idle = 0,

        [Display(Name = "运行中")]
        Running = 1,

        [Display(Name = "已暂停")]
        Paused = 2,

        [Display(Name = "停止中")]
        Stopping = 3,

        [Display(Name = "故障")]
        Faulted = 4,
    }
}

/*
 * States of one step, numbered 0 to 7, with values 4 to 7 being the ways a run can end. Each value
 * carries a Display name for showing it.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Process.Flows
{
    public enum StepState
    {
        [Display(Name = "未运行")]
        None = 0,

        [Display(Name = "待验证")]
        Enter = 1,

        [Display(Name = "已验证")]
        Verify = 2,

        [Display(Name = "运行中")]
        Running = 3,

        [Display(Name = "运行成功")]
        Success = 4,

        [Display(Name = "运行失败")]
        Failed = 5,

        [Display(Name = "运行超时")]
        Timeout = 6,

        [Display(Name = "跳过运行")]
        Skipped = 7,
    }
}

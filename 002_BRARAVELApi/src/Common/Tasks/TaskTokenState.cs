/*
 * Task lifecycle states stored as int, each with a Chinese display name from DataAnnotations.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Common.Tasks
{
    public enum TaskTokenState:int
    {
        [Display(Name ="已准备")]
        Ready=0,
        [Display(Name ="运行中")]
        Running= 1,
        /// <summary>
        /// Values 2 and 4 are in-progress states, kept apart from the settled states 3 and 5.
        /// </summary>
        [Display(Name = "暂停中")]
        Pausing=2,
        [Display(Name = "已暂停")]
        Paused = 3,
        [Display(Name = "停止中")]
        Stopping= 4,
        [Display(Name = "已停止")]
        Stopped =5,
    }
}

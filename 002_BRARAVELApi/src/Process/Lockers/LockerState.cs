/*
 * Acquisition states of a locker, each with a Display name: idle, acquiring, finished.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Process.Lockers
{
    public enum LockerState
    {
        [Display(Name = "待获取")]
        Idle = 0,

        [Display(Name = "获取中")]
        Requiring = 1,

        [Display(Name = "获取结束")]
        Completed = 2,
    }
}

/*
 * Outcome of a wait: continue, timed out or stopped, as integer codes 0 to 2.
 */
using System.ComponentModel.DataAnnotations;

namespace BRARAVEL.Api.Common.Tasks
{
    public enum WaitResult
    {
        Continue=0,
        Timeout=1,
        Stopped=2,
    }
}

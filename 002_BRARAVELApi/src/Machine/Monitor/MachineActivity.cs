/*
 * A watched machine task made of a condition delegate, pass and fail callbacks, and flags for
 * whether it has triggered or is running.
 */
using System;

namespace BRARAVEL.Api.Machine.Monitor
{
    public class MachineActivity
    {
        // task 条件判断机制
        public Func<bool> TriggerCnd { get; set; }


        public Action OnPassed;
        public Action OnFailed;

        public bool IsTriggered {  get; set; }
        public bool InAction { get; set; }
    }
}

/*
 * Abstract monitor, derived from BaseMonitor, that takes MachineActivity objects through Watch and
 * drops them through Remove.
 */
using BRARAVEL.Api.Common.Monitor;

namespace BRARAVEL.Api.Machine.Monitor
{
    public abstract class MachineActivityMonitor: BaseMonitor
    {

        public abstract void Watch(MachineActivity machineActivity);

        public abstract void Remove(MachineActivity machineActivity);
    }
}

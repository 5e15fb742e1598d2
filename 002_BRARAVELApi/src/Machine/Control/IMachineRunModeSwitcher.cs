/*
 * Run mode contract where CanSwitchTo tests a target mode, SwitchMode reports success, and
 * ModeChanged carries a MachineRunMode.
 */
using BRARAVEL.Api.Machine.Config;
using System;

namespace BRARAVEL.Api.Machine.Control
{
    public interface IMachineRunModeSwitcher
    {
        MachineRunMode CurrentMode { get; set; }
        bool SwitchMode(MachineRunMode targetMode);
        bool CanSwitchTo(MachineRunMode targetMode);
        event Action<MachineRunMode> ModeChanged;
    }
}

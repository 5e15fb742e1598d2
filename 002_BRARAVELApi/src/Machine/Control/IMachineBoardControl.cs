/*
 * Board control contract that pairs each operation (start, reset, pause, resume, clear, stop,
 * quit) with an assignable Action property and an event. Pause also has an int-taking action with
 * no matching event. Actived and IsAlarm are settable flags.
 */
using System;

namespace BRARAVEL.Api.Machine.Control
{
    public interface IMachineBoardControl
    {
        bool Actived { get; set; }
        bool IsAlarm { get; set; }
        Action StartAction { get; set; }
        event Action StartEvent;
        Action ResetAction { get; set; }
        event Action ResetEvent;
        Action PauseAction { get; set; }
        Action<int> PauseOneAction { get; set; }
        event Action PauseEvent;
        Action ResumeAction { get; set; }
        event Action ResumeEvent;
        Action ClearAction { get; set; }
        event Action ClearEvent;
        Action StopAction { get; set; }
        event Action StopEvent;
        Action QuitAction { get; set; }
        event Action QuitEvent;
    }
}

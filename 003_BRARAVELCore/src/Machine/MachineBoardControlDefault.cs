/*
 * Holds the machine board's commands as delegates. Each setter stores the handler in a private
 * field. Each getter returns a new wrapper that runs the stored handler, if any, and then raises
 * the matching event. Reading a property therefore never returns the delegate that was assigned.
 */
using System;
using BRARAVEL.Api.Machine.Control;

namespace BRARAVEL.Core.Machine;

/// <summary>
/// The machine's board: each action runs what was set for it, then raises its event.
/// PauseOneAction has no event.
/// </summary>
public class MachineBoardControlDefault : IMachineBoardControl
{
    private Action startAction, resetAction, pauseAction, resumeAction, clearAction, stopAction, quitAction;

    public bool Actived { get; set; }
    public bool IsAlarm { get; set; }

    /// <summary>
    /// The wrapper reads the field only when it is invoked, so a handler set after the getter was
    /// read is still used. The event is raised even when no handler is set.
    /// </summary>
    public Action StartAction { get => () => { startAction?.Invoke(); StartEvent?.Invoke(); }; set => startAction = value; }
    public event Action StartEvent;

    public Action ResetAction { get => () => { resetAction?.Invoke(); ResetEvent?.Invoke(); }; set => resetAction = value; }
    public event Action ResetEvent;

    public Action PauseAction { get => () => { pauseAction?.Invoke(); PauseEvent?.Invoke(); }; set => pauseAction = value; }
    /// <summary>
    /// A plain property, so the assigned delegate is returned and called unchanged.
    /// </summary>
    public Action<int> PauseOneAction { get; set; }
    public event Action PauseEvent;

    public Action ResumeAction { get => () => { resumeAction?.Invoke(); ResumeEvent?.Invoke(); }; set => resumeAction = value; }
    public event Action ResumeEvent;

    public Action ClearAction { get => () => { clearAction?.Invoke(); ClearEvent?.Invoke(); }; set => clearAction = value; }
    public event Action ClearEvent;

    public Action StopAction { get => () => { stopAction?.Invoke(); StopEvent?.Invoke(); }; set => stopAction = value; }
    public event Action StopEvent;

    public Action QuitAction { get => () => { quitAction?.Invoke(); QuitEvent?.Invoke(); }; set => quitAction = value; }
    public event Action QuitEvent;
}

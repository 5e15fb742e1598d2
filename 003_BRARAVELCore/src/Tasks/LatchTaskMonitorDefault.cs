/*
 * Polls named checks on a timer and latches each one when its condition trips, running its action
 * once. AddTask stores or replaces a check under a name, and after Start the timer calls
 * RunAllTasks every interval milliseconds. A latched task shows LatchResult -1 until Reset clears
 * it for a fresh first pass. Every read and write of the task table happens under a lock on that
 * table.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using BRARAVEL.Api.Common.Tasks;

namespace BRARAVEL.Core.Tasks;

public class LatchTaskMonitorDefault : LatchTaskMonitor, IDisposable
{
    /// <summary>
    /// Marks a tripped task. 1 means armed, and 0 is what Reset sets and what GetResult returns for
    /// an unknown name.
    /// </summary>
    private static readonly int LATCH_VAL = -1;

    private readonly Timer _timer;
    private readonly Dictionary<string, LatchTask> tasks = new();

    /// <summary>
    /// The timer is created stopped. The default interval is 5000 ms, and AutoReset keeps it firing
    /// until Stop.
    /// </summary>
    public LatchTaskMonitorDefault(int interval = 5000)
    {
        _timer = new Timer(interval);
        _timer.Elapsed += (s, e) => RunAllTasks();
        _timer.AutoReset = true;
    }

    /// <summary>
    /// A second call with the same name replaces the whole task, so earlier latch state and error
    /// are not kept.
    /// </summary>
    public override void AddTask<T>(string name, Func<T> check, Action action = null, LatchMode mode = LatchMode.OR)
    {
        lock (tasks)
        {
            tasks[name] = new LatchTask
            {
                LatchCheck = check,
                LatchAction = action,
                Mode = mode
            };
        }
    }

    public override LatchTask GetTask(string name)
    {
        lock (tasks) return tasks.ContainsKey(name) ? tasks[name] : null;
    }
    
    public override int GetResult(string name)
    {
        // Unknown names return 0, the same value as a task that has been reset.
        lock (tasks) return tasks.ContainsKey(name) ? tasks[name].LatchResult : 0;
    }
    

    // 重置
    public override void Reset(string name)
    {
        lock (tasks)
        {
            if (tasks.ContainsKey(name))
            {
                tasks[name].LatchResult = 0;
                tasks[name].ErrorInfo = null;
                tasks[name].Initialized = false;
            }
        }
    }

    public override void Start()
    {
        _timer.Start();
    }

    public override void Stop()
    {
        _timer.Stop();
    }

    public override void Dispose()
    {
        _timer?.Dispose();
    }

    /// <summary>
    /// Runs on a timer thread; latched or failed tasks are skipped until reset. The lock keeps the
    /// pass apart from AddTask and Reset, and from a pass that a slow check makes overlap.
    /// </summary>
    private void RunAllTasks()
    {
        lock (tasks)
        foreach (var kv in tasks)
        {
            if (kv.Value.LatchResult == LATCH_VAL) continue;
            if (kv.Value.ErrorInfo != null) continue;

            try
            {
                var result = kv.Value.LatchCheck.DynamicInvoke();

                var checkValue = ConvertToInt(result);

                // AND latches when a check returns 0. For example, results true, true, false give
                // 1, 1, then -1 on the third tick.
                if (kv.Value.Mode == LatchMode.AND)
                {
                    if (kv.Value.Initialized)
                    {
                        kv.Value.LatchResult &= checkValue;
                        kv.Value.LatchResult = kv.Value.LatchResult == 0 ? LATCH_VAL : 1;
                    }
                    else
                    {
                        kv.Value.LatchResult = checkValue == 0 ? LATCH_VAL : 1;
                        kv.Value.Initialized = true;
                    }
                }
                else if (kv.Value.Mode == LatchMode.OR)
                {
                    if (kv.Value.Initialized)
                    {
                        // OR stays 1 while checks return 0; any non-zero check latches.
                        kv.Value.LatchResult &= checkValue;
                        kv.Value.LatchResult = kv.Value.LatchResult == 0 ? 1 : LATCH_VAL;
                    }
                    else
                    {
                        // On the first OR pass, 0 arms the task with 1 and any non-zero value
                        // latches it at once.
                        kv.Value.LatchResult = checkValue == 0 ? 1 : LATCH_VAL;
                        kv.Value.Initialized = true;
                    }
                }

                // The action runs inside the lock and only once per latch, because the latched
                // task is skipped on later ticks.
                if (kv.Value.LatchResult == LATCH_VAL)
                {
                    kv.Value.LatchTime = DateTime.Now;
                    kv.Value.LatchAction?.Invoke();
                }
            }
            catch (Exception ex)
            {
                // A failure in the check or in the action sets ErrorInfo, which keeps the task
                // skipped until Reset. If the action threw, the task is latched as well.
                kv.Value.ErrorInfo = $"ErrorInfo: {ex.Message}, Datetime: {DateTime.Now}";
            }
        }
    }

    // 处理 bool/int 类型的转换; any non-zero value counts as 1, so the AND in both modes sees 0 or 1
    private int ConvertToInt(object value)
    {
        if (value is bool boolValue)
        {
            return boolValue ? 1 : 0;
        }

        // Convert.ToInt32 turns null into 0 and throws on values it cannot convert, which the
        // caller records as ErrorInfo.
        return Convert.ToInt32(value) == 0 ? 0 : 1;
    }
}

/*
 * Runs actions in parallel on the thread pool and can block until all of them finish. Run sends
 * each exception to ExceptionWrapper.Throws, which can raise an alarm or pause or stop the
 * machine, while RunNoAlarm only logs it. In both cases, exceptions from the actions do not fault
 * the tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Core.Exceptions;

namespace BRARAVEL.Core.Tasks;

public class Tasks
{
    private static readonly ILogger log = LogFactory.Get();

    public static List<Task> Run(bool taskWait = true, params Action[] actions)
    {
        var asyncTasks = new List<Task>();

        foreach (var item in actions)
        {
            // Each loop iteration gets its own foreach variable, so every task runs its own
            // action.
            var task = Task.Run(() =>
            {
                try
                {
                    item();
                }
                catch (Exception ex)
                {
                    ExceptionWrapper.Throws(ex);
                }
            });
            asyncTasks.Add(task);
        }

        // With taskWait false, the caller gets the running tasks back and can pass them to WaitAll
        // later. With no actions, the list is empty and nothing waits.
        if (taskWait)
        {
            Task.WaitAll(asyncTasks.ToArray());
        }

        return asyncTasks;
    }

    public static List<Task> RunNoAlarm(bool taskWait = true, params Action[] actions)
    {
        var asyncTasks = new List<Task>();

        foreach (var item in actions)
        {
            var task = Task.Run(() =>
            {
                try
                {
                    item();
                }
                catch (Exception ex)
                {
                    log.Error("Tasks Run Error:" + ex.Message, ex);
                }
            });
            asyncTasks.Add(task);
        }

        if (taskWait)
        {
            Task.WaitAll(asyncTasks.ToArray());
        }

        return asyncTasks;
    }

    public static void WaitAll(List<Task> tasks)
    {
        Task.WaitAll(tasks.ToArray());
    }
}

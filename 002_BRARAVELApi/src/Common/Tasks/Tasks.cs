/*
 * Runs several actions in parallel on the thread pool and can block until all finish. Run sends
 * any exception to ExceptionWrapper.Throws, which may raise the machine alarm and open a dialog,
 * while RunNoAlarm only logs it; either way the returned tasks end without a fault.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using BRARAVEL.Api.Core.Exceptions;
using BRARAVEL.Api.Common.Logger;

namespace BRARAVEL.Api.Common.Tasks
{
    public class Tasks
    {
        private static readonly ILogger log = LogFactory.Get();


        /// <summary>
        /// 并行执行多个动作，异常交由异常包装器处理
        /// </summary>
        /// <param name="taskWait">是否等待任务执行完成</param>
        public static List<Task> Run(bool taskWait = true, params Action[] actions)
        {
            // Because taskWait comes before the params array, a caller must pass taskWait
            // explicitly before any action; an empty action list returns an empty list at once.
            List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
            foreach (var item in actions)
            {
                Task task = Task.Run(() =>
                {
                    try
                    {
                        item();
                    }
                    catch (Exception e)
                    {
                        ExceptionWrapper.Throws(e);
                    }
                });
                tasks.Add(task);
            }

            // With taskWait false the caller gets the running tasks and can wait later through
            // WaitAll.
            if (taskWait)
                Task.WaitAll(tasks.ToArray());
            return tasks;
        }

        public static List<Task> RunNoAlarm(bool taskWait = true, params Action[] actions)
        {
            List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task>();
            foreach (var item in actions)
            {
                Task task = Task.Run(() =>
                {
                    try
                    {
                        item();
                    }
                    catch (Exception e)
                    {
                        log.Error("Tasks Run Error:" + e.Message, e);
                    }
                });
                tasks.Add(task);
            }

            if (taskWait)
                Task.WaitAll(tasks.ToArray());
            return tasks;
        }

        public static void WaitAll(List<Task> tasks)
        {
            Task.WaitAll(tasks.ToArray());
        }
    }
}

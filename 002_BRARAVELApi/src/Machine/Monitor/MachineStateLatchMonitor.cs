using BRARAVEL.Api.Common.Monitor;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace BRARAVEL.Api.Machine.Monitor
{
    /// <summary>
    /// Holds one latched task as a plain mutable record; it applies no locking or validation of its
    /// own, so any synchronisation across threads is left to whoever stores it.
    /// </summary>
    public class MachineLatchTask
    {
        /// <summary>
        /// 任务
        /// </summary>
        public Delegate Task { get; set; }
        /// <summary>
        /// 已执行并成功完成
        /// </summary>
        public bool Initialized { get; set; }
        /// <summary>
        /// 任务执行结果
        /// </summary>
        public int LatchResult { get; set; }
        /// <summary>
        /// 任务应答模式
        /// </summary>
        public LatchMode Mode { get; set; }
        /// <summary>
        /// 任务锁定时间
        /// </summary>
        public DateTime LatchTime { get; set; }
        /// <summary>
        /// 任务文本
        /// </summary>
        public string ErrorInfo { get; set; }
        /// <summary>
        /// 应答任务成功完成并且无返回值后的回调函数
        /// </summary>
        public Action Callback { get; set; }
    }
    /// <summary>
    /// Contract only: a derived monitor decides how keys map to tasks, and what happens on an
    /// unknown, null or duplicate key.
    /// </summary>
    public abstract class MachineStateLatchMonitor : BaseMonitor
    {
        /// <summary>
        /// 添加任务
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <param name="task"></param>
        /// <param name="callback"></param>
        /// <param name="mode"></param>
        public abstract void AddTask<T>(string key, Func<T> task, Action callback = null,
            LatchMode mode = LatchMode.OpenMode);
        /// <summary>
        /// 获取任务
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract MachineLatchTask GetTask(string key);
        /// <summary>
        /// 获取任务应答结果
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public abstract int GetResult(string key);
        /// <summary>
        /// 重置任务应答结果
        /// </summary>
        /// <param name="key"></param>
        public abstract void ResetResult(string key);
    }

    public enum LatchMode
    {
        /// <summary>
        /// CloseMode is the first member, so it is the default value of a LatchMode field.
        /// </summary>
        CloseMode,
        OpenMode
    }
}

using BRARAVEL.Api.Common.Datetime;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Threading;

namespace BRARAVEL.Api.Common.Tasks
{
    /// <summary>
    /// 任务令牌管理
    /// </summary>
    public abstract class TaskTokenManager
    {
        /// <summary>
        /// 尝试获取任务令牌（不自动创建）
        /// </summary>
        public abstract TaskToken TryGet(int id);

        /// <summary>
        /// 获取所有拥有令牌的列表
        /// </summary>
        public abstract List<TaskToken> GetAll();

        /// <summary>
        /// 获取或创建任务令牌
        /// </summary>
        public abstract TaskToken GetOrCreate(int id);

        /// <summary>
        /// 设置等待点
        /// </summary>
        public abstract void SetWaitPoint(int id);

        /// <summary>
        /// 是否正在停止
        /// </summary>
        public abstract bool IsStopping(int id);

        /// <summary>
        /// 是否为暂停状态或者即将进入暂停状态
        /// </summary>
        public abstract bool IsPaused(int id);

        /// <summary>
        /// 重新令牌
        /// </summary>
        public abstract void Restart(int id);

        /// <summary>
        /// 重启所有令牌
        /// </summary>
        public abstract void RestartAll();

        /// <summary>
        /// 暂停
        /// </summary>
        public abstract void Pause(int id);

        /// <summary>
        /// 暂停所有令牌
        /// </summary>
        public abstract void PauseAll();

        /// <summary>
        /// 恢复
        /// </summary>
        public abstract void Resume(int id);

        /// <summary>
        /// 恢复所有令牌
        /// </summary>
        public abstract void ResumeAll();

        /// <summary>
        /// 停止令牌
        /// </summary>
        public abstract void Stop(int id);
        
        /// <summary>
        /// 销毁令牌
        /// </summary>
        public abstract void Destroy(int id);

        /// <summary>
        /// 停止所有令牌
        /// </summary>
        public abstract void StopAll();

        /// <summary>
        /// Implementations raise these events through OnTokenCreated and OnTokenRemoved, and
        /// handlers run on the calling thread.
        /// </summary>
        public event Action<TaskToken> TokenCreated;
        protected void OnTokenCreated(TaskToken taskToken) => TokenCreated?.Invoke(taskToken);

        public event Action<TaskToken> TokenRemoved;
        protected void OnTokenRemoved(TaskToken taskToken) => TokenRemoved?.Invoke(taskToken);
    }

    /// <summary>
    /// 锁存任务
    /// </summary>
    public class LatchTask
    {
        /// <summary>
        /// 检查方法
        /// </summary>
        public Delegate LatchCheck { get; set; }

        /// <summary>
        /// 执行任务方法
        /// </summary>
        public Action LatchAction { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public bool Initialized { get; set; }

        /// <summary>
        /// 运行的结果
        /// </summary>
        public int LatchResult { get; set; }

        /// <summary>
        /// 锁存模式
        /// </summary>
        public LatchMode Mode { get; set; }

        /// <summary>
        /// 触发时间
        /// </summary>
        public DateTime LatchTime { get; set; }

        /// <summary>
        /// 错误代码
        /// </summary>
        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// 锁存任务监控
    /// </summary>
    public abstract class LatchTaskMonitor : Monitor.BaseMonitor
    {
        /// <summary>
        /// 添加任务
        /// </summary>
        public abstract void AddTask<T>(string name, Func<T> check, Action action = null, LatchMode mode = LatchMode.OpenMode);

        /// <summary>
        /// 获取任务
        /// </summary>
        public abstract LatchTask GetTask(string name);

        /// <summary>
        /// 获取结果
        /// </summary>
        public abstract int GetResult(string name);

        /// <summary>
        /// 重置任务
        /// </summary>
        public abstract void Reset(string name);
    }

    /// <summary>
    /// 任务令牌类型
    /// </summary>
    public class TaskToken : BindableBase
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// State moves Ready → Running (Restart) → Pausing (Pause) → Paused (reached by the worker
        /// at a wait point) → Running (Resume). Stop or Cancel sets Stopping, and the worker's
        /// CompleteStopped or WaitInterval turns that into Stopped.
        /// </summary>
        private TaskTokenState state;
        /// <summary>
        /// 状态
        /// </summary>
        public TaskTokenState State
        {
            get => state;
            set
            {
                state = value;
                RaisePropertyChanged("State");
            }
        }

        /// <summary>
        /// 取消源
        /// </summary>
        public CancellationTokenSource CancelSource { get; set; } = new CancellationTokenSource();

        /// <summary>
        /// 等待
        /// </summary>
        private ManualResetEvent ResetEvent { get; set; } = new ManualResetEvent(true);

        /// <summary>
        /// 回调函数-正在开始
        /// </summary>
        public Action OnStarting { get; set; }

        /// <summary>
        /// 回调函数-正在暂停
        /// </summary>
        public Action OnPausing { get; set; }

        /// <summary>
        /// 回调函数-暂停
        /// </summary>
        public Action OnPaused { get; set; }

        /// <summary>
        /// 回调函数-恢复
        /// </summary>
        public Action OnResume { get; set; }

        /// <summary>
        /// 回调函数-正在停止
        /// </summary>
        public Action OnStopping { get; set; }

        /// <summary>
        /// 回调函数-已停止
        /// </summary>
        public Action OnStopped { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskToken()
        {
            State = TaskTokenState.Ready;
        }

        /// <summary>
        /// 执行等待, 如果执行了等待返回true, 否则false
        /// </summary>
        public bool SetWaitPoint()
        {
            // A Pausing state is turned into Paused here. The call then blocks until Resume,
            // Restart or Stop sets the reset event, which Pause cleared.
            if (IsPausing() || IsPaused())
            {
                OnPaused?.Invoke();
                State = TaskTokenState.Paused;
                return ResetEvent.WaitOne();
            }
            else
                return false;
        }

        /// <summary>
        /// 包含任务终止 / 暂停的等待   
        /// </summary>
        /// <param name="timeoutSpan"></param>
        /// <param name="interval"></param>
        /// <returns>Stopped: 已停止 | Timeout: 超时 | Continue: 继续</returns>
        public WaitResult WaitInterval(TimeoutSpan timeoutSpan, int interval = 50)
        {
            // 开始等待
            if (CompleteStopped()) return WaitResult.Stopped;

            // Stop is checked first, so a stop request wins over an expired timeout.
            if (timeoutSpan.IsTimeout()) return WaitResult.Timeout;

            // 处理暂停状态转换
            if (IsPausing())
            {
                // The worker reaching this call is what completes a pause, so OnPaused runs on the
                // worker's thread.
                OnPaused?.Invoke();
                State = TaskTokenState.Paused;
            }

            // 暂停状态循环检查
            if (IsPaused())
            {
                // This polls instead of waiting on the reset event so that timeouts are still
                // noticed. It returns Continue, and the next call reports Stopped or Timeout.
                WaitWhenPaused(timeoutSpan, interval);
                return WaitResult.Continue;
            }

            // 常规等待
            System.Threading.Thread.Sleep(interval);
            return WaitResult.Continue;
        }

        // 提取的暂停等待逻辑
        private void WaitWhenPaused(TimeoutSpan timeoutSpan, int interval)
        {
            while (IsPaused())
            {
                // Stop changes the state away from Paused, which also ends the loop. The interval
                // is in milliseconds.
                if (IsStopping()) return;
                if (timeoutSpan.IsTimeout()) return;

                System.Threading.Thread.Sleep(interval);
            }
        }

        /// <summary>
        /// 取消任务 运行中的取消将无收到通知
        /// </summary>
        public void Cancel()
        {
            // Unlike Stop, this applies in any state. It sets the reset event, so a worker held in
            // SetWaitPoint wakes and sees Stopping.
            CancelSource.Cancel();
            ResetEvent.Set();
            OnStopping?.Invoke();
            State = TaskTokenState.Stopping;
        }

        /// <summary>
        /// 重新令牌
        /// </summary>
        public void Restart()
        {
            // Only a live run is cancelled, but a fresh source is created in every case. Tokens
            // taken from the old source never see later cancellation.
            if(State == TaskTokenState.Paused || State == TaskTokenState.Running)
                CancelSource.Cancel();

            CancelSource = new CancellationTokenSource();
            // This releases a worker still blocked in SetWaitPoint.
            ResetEvent.Set();
            OnStarting?.Invoke();
            State = TaskTokenState.Running;
        }

        /// <summary>
        /// 是否已取消（Cancel 或 Stop 之后，取消源已被取消）
        /// </summary>
        public bool IsCancelled()
        {
            return CancelSource.IsCancellationRequested;
        }

        /// <summary>
        /// 是否正在停止
        /// </summary>
        public bool IsStopping()
        {
            return State == TaskTokenState.Stopping;
        }

        /// <summary>
        /// 是否已停止
        /// </summary>
        public bool IsStopped()
        {
            return State == TaskTokenState.Stopped;
        }

        /// <summary>
        /// 完成停止
        /// </summary>
        public bool CompleteStopped()
        {
            // The worker calls this. The first call after Stop raises OnStopped once, and later
            // calls just return true.
            if (IsStopping())
            {
                OnStopped?.Invoke();
                State = TaskTokenState.Stopped;
                return true;
            }
            else if (IsStopped())
                return true;
            
            return false; 
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void Pause()
        {
            // Pause applies only from Running. From any other state it does nothing.
            if (State == TaskTokenState.Running)
            {
                ResetEvent.Reset();
                OnPausing?.Invoke();
                State = TaskTokenState.Pausing;
            }
        }

        /// <summary>
        /// 是否正在暂停
        /// </summary>
        public bool IsPausing()
        {
            return State == TaskTokenState.Pausing;
        }

        /// <summary>
        /// 是否已经暂停
        /// </summary>
        public bool IsPaused()
        {
            return State == TaskTokenState.Paused;
        }

        /// <summary>
        /// 完成暂停
        /// </summary>
        public bool CompletePaused()
        {
            if (IsPausing())
            {
                OnPaused?.Invoke();
                State = TaskTokenState.Paused;
                return true;
            }
            else if (IsPaused())
                return true;

            return false;
        }

        /// <summary>
        /// 恢复
        /// </summary>
        public void Resume()
        {
            // Resume applies only from Paused, so a pause the worker has not yet reached (Pausing)
            // is not resumed here.
            if (State == TaskTokenState.Paused)
            {
                ResetEvent.Set();
                OnResume?.Invoke();
                State = TaskTokenState.Running;
            }
        }

        /// <summary>
        /// 手动停止
        /// </summary>
        public void Stop()
        {
            // Stop from Ready also moves to Stopping. Only Stopped is left unchanged.
            if (State != TaskTokenState.Stopped)
            {
                CancelSource.Cancel();
                // This wakes a worker blocked in SetWaitPoint so it can observe Stopping.
                ResetEvent.Set();
                OnStopping?.Invoke();
                State = TaskTokenState.Stopping;
            }
        }
    }
}

/*
 * Gives monitors empty Start, Stop and Dispose, so a subclass overrides only what it needs.
 */
using System;

namespace BRARAVEL.Api.Common.Monitor
{
    /// <summary>
    /// 监控基类：子类实现启动、停止与释放
    /// </summary>
    public abstract class BaseMonitor : IDisposable
    {
        public virtual void Start() { }

        public virtual void Stop() { }

        public virtual void Dispose() { }
    }
}

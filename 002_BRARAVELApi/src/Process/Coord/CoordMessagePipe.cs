/*
 * Abstract per-station channel for coordination messages: subclasses implement listening, start,
 * stop, cancel and receive, while callers attach the OnRequest handler, which takes a
 * CoordSession, and the OnCompleted handler.
 */
using System;

namespace BRARAVEL.Api.Process.Coord
{
    /// <summary>
    /// 协调消息管道 站位之间信息协调的基础单元
    /// </summary>
    public abstract class CoordMessagePipe
    {
        public int StationId { get; set; }

        public abstract void Listen();
        public Action<CoordSession> OnRequest;
        public Action OnCompleted;
        public abstract void Cancel();
        public abstract void Start();
        public abstract void Stop();
        public abstract void Receive(CoordMessage coordMessage);
    }
}

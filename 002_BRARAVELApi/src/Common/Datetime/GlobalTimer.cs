/*
 * Keeps one process-wide Stopwatch behind a singleton so every caller reads the same elapsed
 * milliseconds. Pause stops it, Start and Resume both resume counting, and Reset stops it and sets
 * it back to zero.
 */
using System.Diagnostics;

namespace BRARAVEL.Api.Common.Datetime
{
    /// <summary>
    /// 全局计时器
    /// </summary>
    public class GlobalTimer
    {
        private static readonly GlobalTimer instance = new GlobalTimer(); 
        private readonly Stopwatch stopwatch  = new Stopwatch();
        private GlobalTimer() { }
        public static GlobalTimer GetInstance() => instance;
        public long TimerPoint => stopwatch.ElapsedMilliseconds;
        public void Start() => stopwatch.Start();
        public void Reset() => stopwatch.Reset();
        public void Pause() => stopwatch.Stop();
        public void Resume() => stopwatch.Start();
    }
}

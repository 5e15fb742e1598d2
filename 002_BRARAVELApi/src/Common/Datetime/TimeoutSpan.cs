/*
 * Measures an interval against the shared GlobalTimer. The constructor records the timer's current
 * milliseconds and later calls subtract that value, so the timer must be running, and pausing it
 * freezes every span.
 */
using System;

namespace BRARAVEL.Api.Common.Datetime
{
    /// <summary>
    /// 超时计时器
    /// </summary>
    public class TimeoutSpan
    {
        private readonly long startTime;
        private readonly int timeout;
        private readonly GlobalTimer timer = GlobalTimer.GetInstance();
        public TimeoutSpan(int timeout)
        {
            this.startTime = timer.TimerPoint;
            this.timeout = timeout;
        }
        public bool IsTimeout()
        {
            // A timeout of -1 never expires.
            if (timeout == -1) return false;
            
            // Started at 1200 with a timeout of 500, this turns true once the timer reads 1700.
            return timer.TimerPoint - startTime >= timeout;
        }

        public TimeSpan GetTimeSpan()
        {
            return TimeSpan.FromMilliseconds(timer.TimerPoint - startTime);
        }

        public long GetTimeSpanMs()
        {
            return timer.TimerPoint - startTime;
        }
    }
}

/*
 * Extends Stopwatch to report elapsed time in microseconds, and refuses to be constructed on a
 * system without a high-resolution counter.
 */
using System;
using System.Diagnostics;

namespace BRARAVEL.Api.Common.Datetime
{
    /// <summary>
    /// 高精准计时器
    /// </summary>
    public class MicroStopwatch : Stopwatch
    {
        /// <summary>
        /// Microseconds per tick: with a Frequency of 10,000,000 this is 0.1, so 12,345 elapsed
        /// ticks read as 1234 µs once truncated to long.
        /// </summary>
        readonly double _microSecPerTick = 1000000D / Frequency;
        /// <summary>
        /// 构造方法
        /// </summary>
        public MicroStopwatch()
        {
            if (!IsHighResolution)
            {
                throw new Exception("On this system the high-resolution performance counter is not available");
            }
        }
        /// <summary>
        /// 微秒
        /// </summary>
        public long ElapsedMicroseconds
        {
            get
            {
                return (long)(ElapsedTicks * _microSecPerTick);
            }
        }
    }
}

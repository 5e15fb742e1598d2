/*
 * Bindable axis status that holds byte flags for enable, busy, out of bounds, done, alarm, homed,
 * brake, origin and both limits, plus command and encoder pulse counts. Each of these raises a
 * change event named by a string literal. A start time and a start position let callers measure
 * the elapsed ticks and the pulses moved since a chosen moment. MotionAxis reads these flags and
 * counts to derive its stopped, enabled and homed state and its distances.
 */
using Prism.Mvvm;
using System;

namespace BRARAVEL.Api.Motion.Model
{
    /// <summary>
    /// 带有软件滞后性的状态信息，目的是提供出一个缓冲期监控轴的状态信息
    /// </summary>
    public class MotionAxisStatus : BindableBase
    {
        /// <summary>
        /// MotionAxis compares these byte flags with 0 and 1, and all of them start at 0.
        /// </summary>
        private byte _isEnable = 0;// 使能(启用)
        private byte _isBusy = 0;// 运行中
        private byte _isOutBound = 0; // 超出限制
        private byte _isDone = 0;// 工作完成
        private byte _isAlarm = 0; // 报警
        private byte _isHomed = 0;// 原点
        private byte _isBreak = 0;// 抱闸
        // 16 位I/O，前8位通用输入，后8位分别为：轴正负方向极限(2位)+原点(1位)+伺服状态、报警、严重报警、原点返回方式、轴运行状态(3位)
        private byte _isORG = 0;
        private byte _isPEL = 0;
        private byte _isNEL = 0;

        /// <summary>
        /// Both counts are doubles and are written by MotionAxis's PrfUnit and EncUnit setters.
        /// </summary>
        private double _prf;// 命令脉冲
        private double _enc;// 编码脉冲


        /// <summary>
        /// 最终使能状态
        /// </summary>
        public byte IsEnable { get => _isEnable; set { _isEnable = value; RaisePropertyChanged("IsEnable"); } }

        /// <summary>
        /// 最终运行(忙碌)状态
        /// </summary>
        public byte IsBusy { get => _isBusy; set { _isBusy = value; RaisePropertyChanged("IsBusy"); } }
        
        /// <summary>
        /// 最终超界状态
        /// </summary>
        public byte IsOutBound { get => _isOutBound; set { _isOutBound = value; RaisePropertyChanged("IsOutBound"); } }
        /// <summary>
        /// 最终完成状态
        /// </summary>
        public byte IsDone { get => _isDone; set { _isDone = value; RaisePropertyChanged("IsDone"); } }
        /// <summary>
        /// 最终报警状态
        /// </summary>
        public byte IsAlarm { get => _isAlarm; set { _isAlarm = value; RaisePropertyChanged("IsAlarm"); } }
        /// <summary>
        /// 最终原点
        /// </summary>
        public byte IsHomed { get => _isHomed; set { _isHomed = value; RaisePropertyChanged("IsHomed"); } }
        /// <summary>
        /// 抱闸状态
        /// </summary>
        public byte IsBreak { get => _isBreak; set { _isBreak = value; RaisePropertyChanged("IsBreak"); } }
        public byte IsORG { get => _isORG; set { _isORG = value;  RaisePropertyChanged("IsORG"); } }
        public byte IsPEL { get => _isPEL; set { _isPEL = value; RaisePropertyChanged("IsPEL"); } }
        public byte IsNEL { get => _isNEL; set { _isNEL = value; RaisePropertyChanged("IsNEL"); } }
        /// <summary>
        /// 命令脉冲数
        /// </summary>
        public double PRF { get => _prf; set { _prf = value; RaisePropertyChanged("PRF"); } }
        /// <summary>
        /// 编码脉冲数
        /// </summary>
        public double ENC { get => _enc; set { _enc = value; RaisePropertyChanged("ENC"); } }

        /// <summary>
        /// StartTicks and StartPos raise no change event. Set them when measuring should begin, so
        /// WatchTicks and WatchPos count from there.
        /// </summary>
        public long StartTicks { get; set; }

        /// <summary>
        /// Elapsed time since StartTicks in 100-nanosecond ticks from the local clock, where
        /// 10,000,000 ticks is one second. While StartTicks is still 0, this returns the whole tick
        /// count of the current time.
        /// </summary>
        public long WatchTicks => DateTime.Now.Ticks - StartTicks;

        public double StartPos { get; set; }

        /// <summary>
        /// Encoder pulses moved since StartPos: ENC 5200 with StartPos 5000 gives 200.
        /// MotionAxis.WatchDistance divides this by its DistanceUnit. No change event is raised for
        /// it when ENC changes.
        /// </summary>
        public double WatchPos { get => _enc - StartPos; }
        }
}

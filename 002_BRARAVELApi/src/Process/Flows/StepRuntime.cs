/*
 * Runtime record of one step for monitoring: whether it is current or on a break, an auxiliary
 * condition and its type, entry and running TimeoutSpans, the wait and run durations, and the
 * StepResult. IsCurrent, IsBreakOn, OtherCnd and both durations raise PropertyChanged on every
 * set. StepResult notifies only on change, and OtherCndType, EnterTS and RunningTS do not notify.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Process.Cnds;
using System;

namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// 每个step的运行时描述，用于step运行过程中状态监控
    /// </summary>
    public class StepRuntime: BindableBase
    {
        private bool isCurrent;
        public bool IsCurrent   // 此表示此step是正在被执行，还是未被执行
        {
            get => isCurrent;
            set
            {
                isCurrent = value;
                RaisePropertyChanged(nameof(IsCurrent));
            }
        }
        
        
        private bool isBreakOn;
        /// <summary>
        /// 标识此step是否断点
        /// </summary>
        public bool IsBreakOn
        {
            get => isBreakOn;
            set
            {
                isBreakOn = value;
                RaisePropertyChanged(nameof(IsBreakOn));
            }
        }
        /// <summary>
        /// 此step上的另一个条件类型（辅助Cnd判断EnterCnd值）
        /// </summary>
        public string OtherCndType { get; set; } 
        private Cnd otherCnd;
        /// <summary>
        /// 此step另一个条件实例（辅助Cnd判断EnterCnd值）,这个条件一般用于异常行为检测
        /// </summary>
        public Cnd OtherCnd 
        { 
            get => otherCnd;
            set
            {
                otherCnd = value;
                RaisePropertyChanged(nameof(OtherCnd));
            } 
        } 
        /// <summary>
        /// entryCnd进入的时间记录
        /// </summary>
        public TimeoutSpan EnterTS { get; set; }
        /// <summary>
        /// StepFlowRuntime.Log copies this into a trace only when it is above zero, as whole
        /// milliseconds.
        /// </summary>
        private TimeSpan waitConsume;
        /// <summary>
        /// 表示等待entryCnd满足的时间
        /// </summary>
        public TimeSpan WaitConsume
        {
            get => waitConsume;
            set
            {
                waitConsume = value;
                RaisePropertyChanged(nameof(WaitConsume));
            }

        } // 此step的等待入口满足的耗时
        public TimeoutSpan RunningTS { get;  set; }
        private TimeSpan runConsume;
        /// <summary>
        /// 描述step的执行耗时
        /// </summary>
        public TimeSpan RunConsume
        {
            get => runConsume;
            set
            {
                runConsume = value;
                RaisePropertyChanged(nameof(RunConsume));
            }
        } // 此step的运行耗时

        /// <summary>
        /// Assigning a new result object notifies; assigning the same instance again does not.
        /// </summary>
        private StepResult stepResult;
        /// <summary>
        /// 描述此step的执行结果
        /// </summary>
        public StepResult StepResult
        {
            get => stepResult;
            set => SetProperty(ref stepResult, value);

        } // 此step完成的结果

        /// <summary>
        /// 每次流程调度时，要重新执行，务必先初始化代表状态的runtime
        /// </summary>
        public void Init() 
        {
            // Resets the durations, flags and result but leaves OtherCnd, OtherCndType, EnterTS
            // and RunningTS as they were; zero durations are then left out of traces.
            WaitConsume = TimeSpan.Zero;
            RunConsume = TimeSpan.Zero;
            IsCurrent = false;
            IsBreakOn = false;
            StepResult = null;
        }
    }
}

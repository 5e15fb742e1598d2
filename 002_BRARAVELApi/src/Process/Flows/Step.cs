/*
 * Abstract base of every flow step: an id and name, a display label from TypeText, an entry
 * condition, locker names and instances, a state (None at start), a breakpoint flag and a
 * StepRuntime. State, IsBreakPoint and Runtime raise PropertyChanged on every set. EnterCnd goes
 * through SetProperty, so it notifies only on a real change.
 */
using Prism.Mvvm;
using System.Collections.ObjectModel;
using BRARAVEL.Api.Process.Cnds;
using BRARAVEL.Api.Process.Lockers;

namespace BRARAVEL.Api.Process.Flows
{
    public abstract class Step:BindableBase
    {
        public abstract string TypeText { get; }
        public string Id { get; set; } // step的唯一标识
        public string Name { get; set; } // Step的名称
        private Cnd enterCnd;
        public Cnd EnterCnd // 当此条件触发时，职责链就停在此step
        {
            get => enterCnd;
            set => SetProperty(ref enterCnd, value);

        } 
        /// <summary>
        /// LockerNames and Lockers are set independently; nothing here keeps them matched, and
        /// Lockers is null until assigned.
        /// </summary>
        public string[] LockerNames { get; set; } // 此step所有的Lockers
        public ObservableCollection<Locker> Lockers { get; set; } // 带Lockers

        private StepState state = StepState.None;
        public StepState State  // 此Step的状态
        {
            get => state;
            set
            {
                state = value;
                RaisePropertyChanged(nameof(State));
            }
        }
        
        private bool isBreakPoint;
        /// <summary>
        /// 表示当前step是否是断点
        /// </summary>
        public bool IsBreakPoint
        {
            get => isBreakPoint;
            set
            {
                isBreakPoint = value;
                RaisePropertyChanged(nameof(IsBreakPoint));
            }
        }
        /// <summary>
        /// Runtime starts as a new StepRuntime, so it is non-null unless replaced;
        /// StepFlowRuntime.Log reads it without a null check.
        /// </summary>
        private StepRuntime runtime = new StepRuntime();
        /// <summary>
        /// 描述流程执行过程中各个Step当时的实况，可用于流程的实时/历史状态监控
        /// </summary>
        public StepRuntime Runtime 
        {
            get => runtime;
            set
            {
                runtime = value;
                RaisePropertyChanged(nameof(Runtime));
            }
        }
        
    }
}

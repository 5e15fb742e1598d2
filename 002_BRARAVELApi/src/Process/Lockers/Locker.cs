/*
 * Named lock that a step can hold, with a code, a name, a state (Idle at start), locked and exited
 * flags, and an int Handler. Every setter except Code and Name raises PropertyChanged on each
 * assignment, even when the value is the same. The setters are independent: setting IsLocked does
 * not change State or Handler, so callers must keep them consistent.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Process.Lockers
{
    public class Locker : BindableBase
    {
        public string Code { get; set; }  // 锁的唯一标识
        public string Name { get; set; } // 锁的名称
        private LockerState state = LockerState.Idle;
        public LockerState State { 
            get => state; 
            set
            {
                state = value;
                RaisePropertyChanged(nameof(State));
            }  
        }
        private bool isLocked;
        public bool IsLocked
        {
            get => isLocked;
            set
            {
                isLocked = value;
                RaisePropertyChanged(nameof(IsLocked));
            }
        }
        private bool isExited;
        public bool IsExited
        {
            get => isExited;
            set
            {
                isExited = value;
                RaisePropertyChanged(nameof(IsExited));
            }
        }
        private int handler;
        public int Handler {
            get => handler;
            set
            {
                handler = value;
                RaisePropertyChanged(nameof(Handler));
            }
        }

    }
}

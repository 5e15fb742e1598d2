/*
 * Process-wide machine status holder. Instance() creates the single object on its first call and
 * returns that same object afterwards. Each Status write notifies bindings and then calls the one
 * registered callback.
 */
using Prism.Mvvm;
using System;

namespace BRARAVEL.Api.Machine.Control
{
    public class MachineStatusControl : BindableBase
    {
        private static MachineStatusControl instance;

        private byte _status = (byte)0;
        private MachineStatusControl()
        {
        }


        public static MachineStatusControl Instance()
        {
            if (instance == null)
                 instance = new MachineStatusControl();
            return instance;
        }
       
        /// <summary>
        /// The notification and callback fire on every assignment, even when the new value equals
        /// the old one.
        /// </summary>
        public byte Status { 
            get => _status; 
            set { 
                _status= value;
                RaisePropertyChanged("Status");
                if (RaiseStatusAction != null)
                    RaiseStatusAction();
            } 
        }

        /// <summary>
        /// StatusBeforeAlarm raises no change event.
        /// </summary>
        public byte StatusBeforeAlarm { get; set; }

        /// <summary>
        /// Only one callback is held, so assigning a new Action replaces the previous one.
        /// </summary>
        public Action RaiseStatusAction { get; set; }
    }
}

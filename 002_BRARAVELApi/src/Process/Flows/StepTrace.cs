/*
 * Snapshot of one step at a moment, kept in the trace list of a flow, with time, state, message,
 * and wait and run times in milliseconds.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Process.Stations;
using System;

namespace BRARAVEL.Api.Process.Flows
{
    public class StepTrace : BindableBase
    {

        private DateTime time;
        public DateTime Time {
            get => time;
            set
            {
                time = value;
                RaisePropertyChanged(nameof(Time));
            }
        }   // 记录的时刻
        public Step Step { get; set; } // 哪个步骤
        public StepState State { get; set; } // 在哪个状态
        public int WaitConsume { get; set; } // 该state的等待时长
        public int RunConsume { get; set; } // 该state的执行时长
        public string Message { get; set; } 

        public override string ToString()
        {
            // Reads Step.Id and Step.Name, so Step must be set: a step "s1" named "Load" in state
            // None with no message prints "Step: [s1/Load] state: None, message: , waitConsume: 0,
            // runConsume: 0".
            return $"Step: [{Step.Id}/{Step.Name}] state: {State}, message: {Message}, waitConsume: {WaitConsume}, runConsume: {RunConsume}";
        }



    }
}

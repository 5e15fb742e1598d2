/*
 * Tracks the run of one flow for monitoring: the task token, the previous and current step, and a
 * capped list of StepTrace records with the newest last. Log snapshots a step under a lock that
 * WPF collection synchronization shares, so Traces can be bound in the UI while other threads add
 * to it. Init clears the step pointers but keeps the traces.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Common.Tasks;
using System;
using System.Collections.ObjectModel;
using System.Windows.Data;

namespace BRARAVEL.Api.Process.Flows
{
    public class StepFlowRuntime:BindableBase
    {
        private readonly object lockObject = new object();
        private static readonly int Trace_Max = 100;
        public StepFlowRuntime()
        {
            // 多线程监控
            BindingOperations.EnableCollectionSynchronization(Traces, lockObject);
        }

        public TaskToken TaskToken { get; set; }
        public ObservableCollection<StepTrace> Traces { get; } = new ObservableCollection<StepTrace>();

        private Step prevStep;
        public Step PrevStep 
        {
            get => prevStep;
            set
            {
                prevStep = value;
                RaisePropertyChanged(nameof(PrevStep));
            }
             
        } // 职责链前序Step
        private Step currentStep;
        public Step CurrentStep 
        {
            get => currentStep;
            set
            {
                currentStep = value;
                RaisePropertyChanged(nameof(CurrentStep));
            }
        } // 职责链当前Step

        public void Init()
        {
            PrevStep = null;
            CurrentStep = null;
        }

        /// <summary>
        /// 职责链会记录每个step的状态过程
        /// </summary>
        public void Log(Step step)
        {
            // Copies the state and message at this moment, so later changes to the step do not
            // alter the trace; a null StepResult gives a null message.
            var trace = new StepTrace() { Time = System.DateTime.Now, Step = step, State = step.State, Message = step.Runtime.StepResult?.Message };
            // Durations are truncated to whole milliseconds, so 12.7 ms becomes 12, and stay 0
            // when not positive.
            if (step.Runtime.WaitConsume.TotalMilliseconds > 0) trace.WaitConsume = (int) step.Runtime.WaitConsume.TotalMilliseconds;
            if (step.Runtime.RunConsume.TotalMilliseconds > 0) trace.RunConsume = (int) step.Runtime.RunConsume.TotalMilliseconds;
            
            lock (lockObject)
            {
                Traces.Add(trace);
                // The check runs after the add, so reaching 100 drops the oldest entry and at most
                // 99 traces remain after each call.
                if (Traces.Count == Trace_Max) // 只保留有限条记录
                {
                    Traces.RemoveAt(0);
                }
            }
        }
    }
}

/*
 * Shared run state for a flow: a session id, a task token, a free-form data dictionary, the
 * current step and a list of step traces.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Common.Tasks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace BRARAVEL.Api.Process.Flow
{
    public class StepFlowContext : BindableBase
    {
        public string SessionId { get; set; }
        public TaskToken Token { get; set; }
        public Dictionary<string, object> Datas { get; } = new Dictionary<string, object>();

        private Step currentStep;
        /// <summary>
        /// Notifies on every assignment, so setting the same step again still refreshes bindings.
        /// </summary>
        public Step CurrentStep { get => currentStep; set { currentStep = value; RaisePropertyChanged(nameof(CurrentStep)); } }

        public ObservableCollection<StepTrace> Traces { get; } = new ObservableCollection<StepTrace>();

        private static readonly ILogger log = LogFactory.Get(LogFactory.LogCategory.ProcessLogger);

        /// step logger
        public void Log(string stepId, string stepName, StepState state, string msg = null)
        {
            var stepLog = new StepTrace
            {
                Time = DateTime.Now,
                StepId = stepId,
                StepName = stepName,
                State = state,
                Message = msg
            };
            log.Trace(stepLog.ToString());
            // After the trace is logged, the add is sent to the WPF application's dispatcher
            // thread with Invoke, which blocks the calling thread until the add completes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                Traces.Add(stepLog);
            });
        }
    }
}

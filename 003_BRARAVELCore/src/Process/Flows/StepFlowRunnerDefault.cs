using System;
using System.Linq;
using System.Threading;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process.Flows;
using BRARAVEL.Api.Process.Stations;

namespace BRARAVEL.Core.Process.Flows
{
    /// <summary>
    /// Runs a step flow from StartId on the calling thread. After each step the first transition
    /// from it whose Condition is null or true is taken; with none the flow ends, Faulted when the
    /// last step failed. An exception other than a stop faults the flow and is passed on. Pause and
    /// Stop signal the task token; the worker halts at its next wait point, and the flow's status
    /// returns to Running only once the token runs again.
    /// </summary>
    public class StepFlowRunnerDefault : IStepFlowRunner
    {
        private static readonly ILogger log = LogFactory.Get(LogFactory.LogCategory.ProcessLogger);

        private readonly StepExecutorDefault executor;
        private readonly ManualResetEventSlim idle = new ManualResetEventSlim(true);
        private StepFlow current;

        public StepFlowRunnerDefault()
        {
            executor = new StepExecutorDefault(() => TaskToken);
        }

        public Station Station { get; set; }

        public TaskToken TaskToken { get; set; }

        public void Run(StepFlow stepFlow)
        {
            current = stepFlow;
            idle.Reset();
            stepFlow.Context ??= new StepFlowContext();
            stepFlow.Runtime?.Init();
            stepFlow.Status = StepFlowStatus.Running;
            log.Info($"[{Station?.Name}] 流程[{stepFlow.Name}]开始");
            try
            {
                stepFlow.Steps.TryGetValue(stepFlow.StartId ?? "", out var step);
                while (step != null)
                {
                    var result = executor.Run(step, stepFlow);
                    var from = step;
                    var transition = stepFlow.Transitions.FirstOrDefault(t =>
                        t.FromStepId == from.Id && (t.Condition == null || t.Condition(stepFlow.Context, result)));
                    if (transition == null && !result.Success)
                    {
                        stepFlow.Status = StepFlowStatus.Faulted;
                        log.Error($"[{Station?.Name}] 流程[{stepFlow.Name}]步骤[{step.Name}]失败: {result.Message}");
                    }
                    step = transition == null ? null : stepFlow.Steps[transition.ToStepId];
                }
                if (stepFlow.Status != StepFlowStatus.Faulted)
                    stepFlow.Status = StepFlowStatus.Idle;
            }
            catch (OperationCanceledException)
            {
                TaskToken?.CompleteStopped();
                stepFlow.Status = StepFlowStatus.Idle;
                log.Info($"[{Station?.Name}] 流程[{stepFlow.Name}]已停止");
            }
            catch (Exception)
            {
                stepFlow.Status = StepFlowStatus.Faulted;
                throw;
            }
            finally
            {
                idle.Set();
            }
        }

        public void Pause()
        {
            TaskToken?.Pause();
            if (current != null && current.Status == StepFlowStatus.Running)
                current.Status = StepFlowStatus.Paused;
        }

        /// <summary>
        /// Waits up to timeout ms for the worker to reach a wait point, or for the flow to end.
        /// </summary>
        public void WaitPause(int timeout)
        {
            SpinWait.SpinUntil(() => idle.IsSet || TaskToken == null || TaskToken.IsPaused(), timeout);
        }

        public void Resume()
        {
            TaskToken?.Resume();
            if (current != null && current.Status == StepFlowStatus.Paused && TaskToken?.State == TaskTokenState.Running)
                current.Status = StepFlowStatus.Running;
        }

        public void Stop()
        {
            TaskToken?.Stop();
            if (current != null && !idle.IsSet)
                current.Status = StepFlowStatus.Stopping;
        }

        public void WaitStop(int timeout)
        {
            idle.Wait(timeout);
        }
    }
}

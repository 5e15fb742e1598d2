using System;
using System.Collections.Generic;
using System.Threading;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process.Cnds;
using BRARAVEL.Api.Process.Flows;
using BRARAVEL.Core.Process.Cnds;

namespace BRARAVEL.Core.Process.Flows
{
    /// <summary>
    /// Runs the steps the StepBuilder makes. Every step, nested ones included, goes through
    /// Enter, the token's wait point and its EnterCnd, Verify, Running and an end state, so pause
    /// and stop also work inside loops and branches. A stop at a wait point ends the run with an
    /// OperationCanceledException that the runner catches.
    /// </summary>
    public class StepExecutorDefault : IStepExecutor
    {
        private static readonly int EnterInterval = 20;

        private readonly Func<TaskToken> taskToken;
        private readonly ICndEvaluator evaluator = new CndEvaluatorDefault();

        public StepExecutorDefault(Func<TaskToken> taskToken)
        {
            this.taskToken = taskToken;
        }

        /// <summary>
        /// One step with its whole lifecycle; the result is also kept in step.Runtime.StepResult.
        /// </summary>
        public StepResult Run(Step step, StepFlow stepFlow)
        {
            step.Runtime.Init();
            step.Runtime.IsCurrent = true;
            step.State = StepState.Enter;
            if (stepFlow.Runtime != null)
            {
                stepFlow.Runtime.PrevStep = stepFlow.Runtime.CurrentStep;
                stepFlow.Runtime.CurrentStep = step;
            }

            var enterTs = new TimeoutSpan(-1);
            step.Runtime.EnterTS = enterTs;
            WaitPoint();
            while (step.EnterCnd != null && !evaluator.Evaluate(step.EnterCnd).Value)
            {
                Thread.Sleep(EnterInterval);
                WaitPoint();
            }
            step.Runtime.WaitConsume = enterTs.GetTimeSpan();
            step.State = StepState.Verify;

            step.State = StepState.Running;
            var runningTs = new TimeoutSpan(-1);
            step.Runtime.RunningTS = runningTs;
            StepResult result;
            try
            {
                result = Execute(step, stepFlow);
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception ex)
            {
                result = StepResult.Fail(msg: ex.Message);
            }
            step.Runtime.RunConsume = runningTs.GetTimeSpan();
            step.Runtime.StepResult = result;
            // A wait that timed out has already set its state to Timeout.
            if (step.State == StepState.Running)
                step.State = result.Success ? StepState.Success : StepState.Failed;
            step.Runtime.IsCurrent = false;
            stepFlow.Runtime?.Log(step);
            return result;
        }

        public StepResult Execute(Step step, StepFlow stepFlow)
        {
            switch (step)
            {
                case ActionStep actionStep:
                    actionStep.Action?.Invoke(stepFlow);
                    return StepResult.Ok();
                case WaitStep waitStep:
                    return Wait(waitStep);
                case LoopStep loopStep:
                    while (!evaluator.Evaluate(loopStep.ExitCnd).Value)
                    {
                        var bodyResult = RunAll(loopStep.BodySteps, stepFlow);
                        if (!bodyResult.Success) return bodyResult;
                        Thread.Sleep(loopStep.Interval);
                        WaitPoint();
                    }
                    return StepResult.Ok();
                case BranchStep branchStep:
                    var value = evaluator.Evaluate(branchStep.BranchCnd).Value;
                    var outcome = value ? BranchOutcome.True : BranchOutcome.False;
                    var branchResult = RunAll(value ? branchStep.TrueSteps : branchStep.FalseSteps, stepFlow);
                    return branchResult.Success ? StepResult.Ok(outcome, branchResult.Output) : StepResult.Fail(outcome, branchResult.Message);
                case SequenceStep sequenceStep:
                    return RunAll(sequenceStep.Children, stepFlow);
                default:
                    return StepResult.Fail(msg: $"步骤类型[{step.TypeText}]不支持执行");
            }
        }

        private StepResult Wait(WaitStep waitStep)
        {
            var timeoutSpan = new TimeoutSpan(waitStep.Timeout);
            while (!evaluator.Evaluate(waitStep.WaitCnd).Value)
            {
                if (timeoutSpan.IsTimeout())
                {
                    waitStep.State = StepState.Timeout;
                    return StepResult.Fail(msg: $"等待[{waitStep.Name}]超时 {waitStep.Timeout}ms");
                }
                Thread.Sleep(waitStep.Interval);
                WaitPoint();
            }
            return StepResult.Ok();
        }

        /// <summary>
        /// Runs the steps in order and stops at the first failure, which is returned.
        /// </summary>
        private StepResult RunAll(List<Step> steps, StepFlow stepFlow)
        {
            var result = StepResult.Ok();
            foreach (var step in steps)
            {
                result = Run(step, stepFlow);
                if (!result.Success) return result;
            }
            return result;
        }

        /// <summary>
        /// Holds here while the token is paused, and ends the run once it is stopped.
        /// </summary>
        private void WaitPoint()
        {
            var token = taskToken();
            if (token == null) return;
            token.SetWaitPoint();
            if (token.IsStopping() || token.IsStopped())
                throw new OperationCanceledException($"TaskToken[{token.Id}] stopped");
        }
    }
}

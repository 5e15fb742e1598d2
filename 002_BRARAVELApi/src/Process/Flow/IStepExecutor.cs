/*
 * Contract for running one Step within a StepFlowContext, returning a StepResult.
 */
namespace BRARAVEL.Api.Process.Flow
{
    public interface IStepExecutor
    {
        StepResult Execute(Step step, StepFlowContext context);
    }
}

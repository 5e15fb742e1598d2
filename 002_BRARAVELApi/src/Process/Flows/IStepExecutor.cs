/*
 * Runs one step within its flow and returns that step's result.
 */
namespace BRARAVEL.Api.Process.Flows
{
    public interface IStepExecutor
    {
        StepResult Execute(Step step, StepFlow stepFlow);
    }
}

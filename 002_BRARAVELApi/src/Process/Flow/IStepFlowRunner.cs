/*
 * Contract for running a whole StepFlow and for stopping it.
 */
namespace BRARAVEL.Api.Process.Flow
{
    public interface IStepFlowRunner
    {
        void Run(StepFlow stepFlow);
        void Stop();
    }
}

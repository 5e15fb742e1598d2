/*
 * ProcessStep subtype with no added members or behaviour.
 */
namespace BRARAVEL.Api.Process.Model
{
    public class ProcessParallelStep:ProcessStep
    {
        public ProcessParallelStep()
        {
        }
    }
}

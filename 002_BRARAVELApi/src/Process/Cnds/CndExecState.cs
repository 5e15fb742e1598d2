/*
 * Lists the execution states a condition can be in, stored as int.
 */
namespace BRARAVEL.Api.Process.Cnds
{
    public enum CndExecState : int
    {
        Idle = 0,
        Running = 1,
        Completed = 2,
        Faulted = 3,
        Cancelled = 4,
    }
}

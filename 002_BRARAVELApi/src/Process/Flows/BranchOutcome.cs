/*
 * Result of a branch decision; None is 0 and so is the default value.
 */
namespace BRARAVEL.Api.Process.Flows
{
    public enum BranchOutcome : int
    {
        None = 0,

        False = 1,
        True = 2,
    }
}

/*
 * Machine run modes stored as int, from Mock as 0 to Bypass as 5.
 */
namespace BRARAVEL.Api.Machine.Config
{
    public enum MachineRunMode:int
    {
        Mock=0,
        Debug=1,
        DryRun=2,
        Verify=3,
        Produce=4,
        Bypass=5
    }
}

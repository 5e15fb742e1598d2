/*
 * Per-condition options; ShortCircuit is true unless a caller turns it off.
 */
namespace BRARAVEL.Api.Process.Cnds
{
    public class CndOptions
    {
        public bool ShortCircuit { get; set; } = true;
         
    }
}

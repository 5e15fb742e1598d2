/*
 * Flow step holding a wait condition, with Timeout defaulting to 30000 and Interval to 20.
 */
using BRARAVEL.Api.Process.Flow.Cnds;

namespace BRARAVEL.Api.Process.Flow
{
    public class WaitStep : Step
    {
        public int Timeout { get; set; } = 30000;
        public int Interval { get; set; } = 20;
        public Cnd WaitCnd { get; set; }
    }
}

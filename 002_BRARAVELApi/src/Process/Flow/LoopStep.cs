/*
 * Flow step holding body steps, an exit condition, and Timeout and Interval values that default to
 * 30000 and 20.
 */
using BRARAVEL.Api.Process.Flow.Cnds;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow
{
    public class LoopStep : Step
    {
        public int Timeout { get; set; } = 30000;
        public int Interval { get; set; } = 20;

        public List<Step> BodySteps { get; } = new List<Step>();
        public Cnd ExitCnd { get; set; }
    }
}

/*
 * Flow step that holds a branch condition and two step lists, TrueSteps and FalseSteps, both
 * starting empty.
 */
using BRARAVEL.Api.Process.Flow.Cnds;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow
{
    public class BranchStep : Step
    {
        public Cnd BranchCnd { get; set; }

        public List<Step> TrueSteps { get; } = new List<Step>();
        public List<Step> FalseSteps { get; } = new List<Step>();
    }
}

/*
 * Named edge from one step id to another, guarded by a predicate over the flow context and a step
 * result.
 */
using BRARAVEL.Api.Process.Flow.Cnds;
using System;

namespace BRARAVEL.Api.Process.Flow
{
    public class StepTransition
    {

        public string Name { get; set; }
        public string FromStepId { get; set; }
        public string ToStepId { get; set; }
        public Func<StepFlowContext, StepResult, bool> Condition { get; set; }
    }
}

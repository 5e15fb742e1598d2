/*
 * Flow step whose work is a delegate given the shared StepFlowContext.
 */
using BRARAVEL.Api.Process.Flow.Cnds;
using System;

namespace BRARAVEL.Api.Process.Flow
{
    public class ActionStep : Step
    {
        public Action<StepFlowContext> Action { get; set; }
    }
}

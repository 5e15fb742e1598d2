/*
 * Step whose work is an Action that receives the whole StepFlow.
 */
using System;

namespace BRARAVEL.Api.Process.Flows
{
    public class ActionStep : Step
    {
        public override string TypeText => "动作链";
        public Action<StepFlow> Action { get; set; }
    }
}

/*
 * Flow graph: steps indexed by id, a start id, guarded transitions between step ids, and the
 * shared context.
 */
using Prism.Mvvm;
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Common.Tasks;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow
{
    public class StepFlow
    {
        public string StartId { get; set; }

        public Dictionary<string, Step> Steps { get; } = new Dictionary<string, Step>(); // stepId -> Step

        public List<StepTransition> Transitions { get; } = new List<StepTransition>();

        public StepFlowContext StepFlowContext { get; set; }
    }
}

/*
 * Step holding an ordered Children list that StepBuilder appends to, with a fixed TypeText label.
 */
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flows
{
    public class SequenceStep : Step
    {
        public override string TypeText => "顺序";

        /// <summary>
        /// 子步骤
        /// </summary>
        public List<Step> Children { get; } = new List<Step>();
    }
}

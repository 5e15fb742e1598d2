/*
 * Flow step that only holds an ordered list of child steps.
 */
using BRARAVEL.Api.Process.Flow.Cnds;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow
{
    public class SequenceStep : Step
    {
        public List<Step> Children { get; } = new List<Step>();
    }
}

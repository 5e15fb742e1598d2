/*
 * Timestamped record of a step's state with an optional message; ToString renders everything but
 * the time on one line, with a null message as empty text.
 */
using System;

namespace BRARAVEL.Api.Process.Flow
{
    public class StepTrace
    {
        public DateTime Time { get; set; }
        public string StepId { get; set; }
        public string StepName { get; set; }
        public StepState State { get; set; }
        public string Message { get; set; }

        public override string ToString()
        {
            return $"Step: [{StepId}/{StepName}] state: {State}, message: {Message}";
        }
    }
}

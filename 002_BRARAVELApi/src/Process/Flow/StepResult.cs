/*
 * Outcome of running a step: a success flag, an outcome code and an optional message, created
 * through the Ok and Fail factories.
 */
namespace BRARAVEL.Api.Process.Flow
{
    public class StepResult
    {
        public bool Success { get; set; }
        public StepOutcome Outcome { get; set; }
        public string Message { get; set; }

        public static StepResult Ok(StepOutcome outcome = StepOutcome.None)
        {
            return new StepResult { Outcome = outcome, Success = true };
        }
        /// <summary>
        /// Only failures carry a message; both factories default Outcome to None.
        /// </summary>
        public static StepResult Fail(StepOutcome outcome = StepOutcome.None, string msg = null)
        {
            return new StepResult { Outcome = outcome, Success = false, Message = msg };
        }
    }
}

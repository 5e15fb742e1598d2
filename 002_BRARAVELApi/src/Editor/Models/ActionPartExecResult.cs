/*
 * Outcome of running one action part, built through two static factory methods.
 */
using BRARAVEL.Api.Editor.Enum;

namespace BRARAVEL.Api.Editor.Models
{
    public class ActionPartExecResult
    {
        public ActionPartResult Result { get; set; }

        public string Message { get; set; }

        /// <summary>
        /// Only Result is set, so Message stays null on success.
        /// </summary>
        public static ActionPartExecResult Success()
        {
            return new ActionPartExecResult()
            {
                Result = ActionPartResult.Success,
            };
        }

        /// <summary>
        /// Pairs the Failed result with the caller's message text.
        /// </summary>
        public static ActionPartExecResult Failed(string message)
        {
            return new ActionPartExecResult()
            {
                Result = ActionPartResult.Failed,
                Message = message,
            };
        }
    }
}

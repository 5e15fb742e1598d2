/*
 * Outcome of one step: a success flag, a readable message, a BranchOutcome and an optional Output
 * for the next step; Ok and Fail build the two kinds.
 */
using Prism.Mvvm;

namespace BRARAVEL.Api.Process.Flows
{
    public class StepResult : BindableBase
    {
        public bool Success { get; set; } // 表示此步骤执行后的结果，是成功还是失败
        private string message;
        public string Message // 可读性的提示消息
        {             
            get => message;
            set
            {
                message = value;
                RaisePropertyChanged(nameof(Message));
            } 
        } 
        public BranchOutcome Outcome { get; set; } // 此步骤执行后的枚举值

        /// <summary>
        /// outpu是承载此步骤执行后的结果值
        /// </summary>
        public object Output { get; set; } // 返回结果，可用于传递数据给下一个Step

        public static StepResult Ok(BranchOutcome outcome = BranchOutcome.None, object output = null)
        {
            var stepResult = new StepResult();
            stepResult.Outcome = outcome;
            stepResult.Output = output;
            stepResult.Success = true;
            // Ok always sets Success to true with this fixed message, whatever the outcome.
            stepResult.Message = "执行成功";
            return stepResult;
        }

        public static StepResult Fail(BranchOutcome outcome= BranchOutcome.None, string msg = null)
        {
            var stepResult = new StepResult();
            stepResult.Outcome = outcome;
            stepResult.Success = false;
            // A null msg concatenates as empty, which leaves only the prefix; Fail never sets
            // Output, so it stays null.
            stepResult.Message = "执行失败: "+msg;
            return stepResult;
        }
    }
}

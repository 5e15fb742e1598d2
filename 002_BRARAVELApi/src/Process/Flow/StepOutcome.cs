namespace BRARAVEL.Api.Process.Flow
{
    /// <summary>
    /// 步骤执行运行时的可能结果
    /// </summary>
    public enum StepOutcome : int
    {
        /// <summary>
        /// None is the value before a step has produced any result, distinct from both Positive and
        /// Negative.
        /// </summary>
        None = 0,
        /// <summary>
        /// 正向结果
        /// </summary>
        Positive = 1,
        /// <summary>
        /// 负向结果
        /// </summary>
        Negative = 2,
    }
}

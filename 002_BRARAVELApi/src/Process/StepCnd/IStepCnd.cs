namespace BRARAVEL.Api.Process.StepCnd {
    /// <summary>
    /// 流程步骤条件
    /// </summary>
    public interface IStepCnd {

        /// <summary>
        /// 名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 条件计算
        /// </summary>
        /// <returns></returns>
        StepCndResult Evaluate();
    }
}

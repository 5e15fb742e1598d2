namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// Controls stepping through a flow while debugging. In Step and Break modes, WaitStep blocks
    /// the flow before a step until RunNext, AutoRun or BreakRun releases it.
    /// </summary>
    public interface IStepFlowDebugger
    {
        /// <summary>
        /// 运行模式
        /// </summary>
        StepFlowRunMode RunMode { get; set; }
        /// <summary>
        /// 运行的工步
        /// </summary>
        StepFlow TargetFlow { get; set; }
        /// <summary>
        /// 是否开启了调试
        /// </summary>
        bool IsEnabled { get; }
        /// <summary>
        /// 等待工步
        /// </summary>
        /// <param name="step"></param>
        /// <param name="stepFlow"></param>
        /// <param name="stepWait"></param>
        void WaitStep(Step step, StepFlow stepFlow, bool stepWait = false);
        /// <summary>
        /// 运行到下一步工步
        /// </summary>
        void RunNext();
        /// <summary>
        /// 退出通讯等待
        /// </summary>
        void BreakContinue();
        /// <summary>
        /// 自动运行工步
        /// </summary>
        void AutoRun();
        /// <summary>
        /// 断点运行工步
        /// </summary>
        void BreakRun();
    }
}

namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// Auto runs continuously, Cycle runs one loop, Step runs one step, Break runs until a
    /// breakpoint.
    /// </summary>
    public enum StepFlowRunMode : int
    {
        Auto = 0,  //自动模式
        Cycle = 1, //一轮循环
        Step = 2,  //单次工步
        Break = 3, //断点工步
    }
}

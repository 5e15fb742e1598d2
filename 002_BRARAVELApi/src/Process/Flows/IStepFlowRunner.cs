using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process.Stations;

namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// Runs one step flow for a station under a task token. Station and TaskToken must be set
    /// before Run. Pause and Stop only signal; call WaitPause or WaitStop with a timeout in
    /// milliseconds to wait until the flow has actually halted.
    /// </summary>
    public interface IStepFlowRunner
    {
        /// <summary>
        /// 工步运行时所属的工位
        /// </summary>
        Station Station { get; set; }
        /// <summary>
        /// 工步运行时所属的任务
        /// </summary>
        TaskToken TaskToken { get; set; }

        /// <summary>
        /// 运行工步
        /// </summary>
        /// <param name="stepFlow"></param>
        void Run(StepFlow stepFlow);
        /// <summary>
        /// 暂停工步运行
        /// </summary>
        void Pause();
        /// <summary>
        /// 等待工步暂停
        /// </summary>
        /// <param name="timeout"></param>
        void WaitPause(int timeout);
        /// <summary>
        /// 恢复工步运行
        /// </summary>
        void Resume();
        /// <summary>
        /// 停止工步运行
        /// </summary>
        void Stop();
        /// <summary>
        /// 等待工步停止
        /// </summary>
        /// <param name="timeout"></param>
        void WaitStop(int timeout);
    }
}

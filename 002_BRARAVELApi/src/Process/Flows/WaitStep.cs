/*
 * Wait step holding the WaitCnd to check, a 30 * 1000 timeout and a 20 ms check period; at those
 * defaults 1500 periods fit in one timeout.
 */
using BRARAVEL.Api.Process.Cnds;

namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// 此步骤会一直检测条件满足后或超时后跳出
    /// </summary>
    public class WaitStep:Step
    {
        public override string TypeText => "等待";
        public Cnd WaitCnd { get; set; } // 等待条件
        public int Timeout { get; set; } = 30 * 1000; // 等待结果的超时时长
        public int Interval { get; set; } = 20;      // 检测式等待的周期（默认是20ms）
    }
}

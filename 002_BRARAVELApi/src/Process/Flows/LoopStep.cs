/*
 * Loop step holding BodySteps, an exit condition, a 30 * 1000 timeout and a 20 ms check period; at
 * those defaults, 30000 / 20 = 1500 check periods fit in one timeout.
 */
using BRARAVEL.Api.Process.Cnds;
using System.Collections.Generic;


namespace BRARAVEL.Api.Process.Flows
{
    /// <summary>
    /// 此步骤执行的逻辑: 1. 检测流程是否需要中断，2. 检测等待条件是否被触发, 3. 条件结果是作为=下一个step是执行后续流程，还是继续本step的执行
    /// </summary>
    public class LoopStep : Step
    {
        public override string TypeText => "动作循环";
        public Cnd ExitCnd { get; set; }
        public int Timeout { get; set; } = 30 * 1000; // 等待结果的超时时长
        public int Interval { get; set; } = 20;      // 检测式等待的周期（默认是20ms）
        
        public List<Step> BodySteps { get; } = new List<Step>();
    }
}

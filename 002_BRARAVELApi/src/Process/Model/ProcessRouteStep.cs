/*
 * Step whose action polls Routes every CT milliseconds until Routes returns true or the station's
 * task is cancelled.
 */
using System;
using System.Threading;

namespace BRARAVEL.Api.Process.Model
{
    public class ProcessRouteStep : ProcessStep
    {
        public ProcessRouteStep()
        {
            Actions = () =>
            {
                while (true)
                {
                    // Sleeps before checking, so with CT 100 the earliest exit is after about 100
                    // ms; a null Routes ends only on cancellation.
                    Thread.Sleep(CT);

                    if (ProcessStation.CheckTaskCancelled()) return; //任务取消

                    if (Routes != null && Routes()) return; //路由返回成功 退出等待
                }
            };
        }

        /// <summary>
        /// 路由逻辑，返回成功才不等待执行（需要决定路由后同步变更Station-status或cachedData数值）
        /// </summary>
        public Func<bool> Routes { get; set; }

        public int CT { get; set; } = 100;
    }
}

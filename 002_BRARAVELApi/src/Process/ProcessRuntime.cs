/*
 * Process-wide singleton holding the shared services: the global timer, the host task token, the
 * token manager, the station hub control, the station manager, the coordination and host routers,
 * and the flow debugger. A static readonly initializer creates the one instance and the
 * constructor is private, so GetInstance always returns that object. GlobalTimer comes from
 * GlobalTimer.GetInstance() at creation; the other properties are null until assigned.
 */
using log4net.Repository.Hierarchy;
using BRARAVEL.Api.Common;
using BRARAVEL.Api.Common.Datetime;
using BRARAVEL.Api.Common.Tasks;
using BRARAVEL.Api.Process.Coords;
using BRARAVEL.Api.Process.Flows;
using BRARAVEL.Api.Process.Hosts;
using BRARAVEL.Api.Process.Stations;

namespace BRARAVEL.Api.Process
{
    public class ProcessRuntime
    {
        public GlobalTimer GlobalTimer { get; set; } = GlobalTimer.GetInstance();

        private readonly static ProcessRuntime instance = new ProcessRuntime();
        private ProcessRuntime() 
        { 
           
        }
        
        public TaskToken HostToken { get; set; }

        public static ProcessRuntime GetInstance() => instance;

        public TaskTokenManager TokenManager { get; set; }
        public IStationHubControl Control { get; set; } // Host与站的控制器
        public IStationManager Manager { get; set; } // 负责管理所有的Station对象
        public ICoordRouter CoordRouter { get; set; } // 协作路由器
        public IHostRouter HostRouter { get; set; }   // 服务路由器
        public IStepFlowDebugger FlowDebugger { get; set; } // 流程调试器

    }
}

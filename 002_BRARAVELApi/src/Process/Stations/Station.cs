/*
 * Basic station object: an int id, a name, flows keyed by string, coordination and host service
 * lists, a control interface and a runtime. Flows, CoordServices, HostServices and Control are
 * null until assigned, while Runtime starts as a new StationRuntime.
 */
using BRARAVEL.Api.Process.Cnds;
using BRARAVEL.Api.Process.Coords;
using BRARAVEL.Api.Process.Flows;
using BRARAVEL.Api.Process.Hosts;
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Stations
{
    /// <summary>
    /// 描述一个站的基本对象与属性
    /// </summary>
    public class Station
    {
        public int Id { get; set; }

        public string Name { get; set; }       // 此站名称
        public Dictionary<string,StepFlow> Flows { get; set; }  // 此站流程列表
        public List<CoordService> CoordServices { get; set; } // 协作服务列表
        public List<HostService> HostServices { get; set; }  // Host的服务列表

        public IStationControl Control { get; set; } // 控制站的行为
        public StationRuntime Runtime { get; set; } = new StationRuntime(); // 此站的实时状态

    }
}

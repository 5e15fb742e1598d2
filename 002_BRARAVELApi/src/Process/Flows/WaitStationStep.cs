/*
 * Cross-station wait step holding a service name, parameters and a request timeout that defaults
 * to 30000.
 */
namespace BRARAVEL.Api.Process.Flows
{
    public class WaitStationStep : Step
    {
        public override string TypeText => "跨站等待";
        public string ServiceName { get; set; }
        public object[] Params { get; set; }
        public int Timeout { get; set; } = 30000; // 请求超时时间

    }
}

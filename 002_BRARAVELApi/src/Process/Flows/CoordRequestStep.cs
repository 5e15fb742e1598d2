/*
 * Step that requests a named coordination service from a station, with callbacks for the request
 * and for quitting.
 */
using System;

namespace BRARAVEL.Api.Process.Flows
{
    public class CoordRequestStep : Step
    {
        public override string TypeText => "协作请求";
        public int RequestStationId { get; set; }
        public string ServiceName { get; set; }
        public Action RequestAction { get; set; }
        public Action QuitAction { get; set; }
    }
}

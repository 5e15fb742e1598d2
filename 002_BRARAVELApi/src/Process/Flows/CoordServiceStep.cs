/*
 * Step offering a named coordination service, holding a response test and an accept callback.
 */
using System;

namespace BRARAVEL.Api.Process.Flows
{
    public class CoordServiceStep:Step
    {
        public override string TypeText => "协作服务";
        public string ServiceName { get; set; }
        public Func<bool> ResponseCnd { get; set; }
        public Action AcceptAction { get; set; }
    }
}

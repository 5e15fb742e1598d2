/*
 * Host service whose Execute maps an object[] of parameters to a single object result.
 */
using BRARAVEL.Api.Common.Tasks;
using System;
using System.Collections.Concurrent;

namespace BRARAVEL.Api.Process.Hosts
{
    public class HostExecuteService : HostService
    {
        public Func<object[], object> Execute { get; set; }
    }
}

/*
 * Named boolean result for a condition node, with its type and a child result list that starts
 * empty.
 */
using System.Collections.Generic;

namespace BRARAVEL.Api.Process.Flow.Cnds
{
    public class CndResult
    {
        public string Name { get; set; }

        public bool Value { get; set; }

        public List<CndResult> Children { get; set; } = new List<CndResult>();

        public CndType Type { get; set; }
    }
}

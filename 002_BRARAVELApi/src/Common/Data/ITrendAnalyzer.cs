/*
 * Trend check contract set up through a keyed parameter map and a bounded float queue, where
 * CheckTrend returns a flag and an out description.
 */
using BRARAVEL.Api.Common.Types;
using System.Collections.Generic;

namespace BRARAVEL.Api.Common.Data
{
    public interface ITrendAnalyzer
    {
        void SetParam(Dictionary<string, object> param);
        void SetSource(BoundedQueue<float> boundedQueue);
        bool CheckTrend(out string desc);
    }
}

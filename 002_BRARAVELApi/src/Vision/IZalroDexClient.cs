/*
 * Sends requests to a vision service addressed by category, module, function and product code, and
 * each call returns a Task. JustRequest takes no callback. SyncRequest passes a typed TRst result
 * to one callback, while AsyncRequest has separate callbacks for a TRsp response and a TRst
 * result.
 */
using System;
using System.Threading.Tasks;

namespace BRARAVEL.Api.Vision
{
    public interface IZalroDexClient
    {
        Task JustRequest(string category, string moduleCode, string functionCode, string productCode, object parameters = null);
        Task SyncRequest<TRst>(string category, string moduleCode, string functionCode, string productCode, object parameters = null, Action<TRst> resultAction = null);
        Task AsyncRequest<TRsp, TRst>(string category, string moduleCode, string functionCode, string productCode, object parameters = null, Action<TRsp> responseAction = null, Action<TRst> resultAction = null);
    }
}

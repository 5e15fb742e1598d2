/*
 * Turns module, function and product codes plus optional parameters into SKV0 request frames and
 * hands them to ZalroDexClientBase, which holds the TCP connection. The send-only overload returns
 * once the frame is sent. The second waits for one reply and passes it to a callback, parsed and
 * checked against the request. The third also waits for a reply, then either uses a second frame
 * already joined to it or reads one more reply on a background task. Connecting and sending run on
 * the calling thread, so their errors are thrown directly and not returned as faulted tasks.
 */
using BRARAVEL.Api.Common.Tcp;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRARAVEL.Api.Vision.SKV0
{
    /// <summary>
    /// Wraps ZalroDexClientBase and builds SKV0 request frames, each tagged with a millisecond
    /// timestamp that a reply must echo back.
    /// </summary>
    public class ZalroDexClient
    {
        private readonly ZalroDexClientBase clientBase;

        public ZalroDexClient(int port, int timeout)
        {
            this.clientBase = new ZalroDexClientBase(port, timeout);
        }

        //发送
        public Task Request(string moduleCode, string functionCode, string productCode, bool isOnlySend, List<string> parameters = null)
        {
            // Fifteen digits: two-digit year, month, day, hour, minute, second and milliseconds.
            // FromResponse accepts a reply frame only if it carries this exact value.
            string timestamp = DateTime.Now.ToString("yyMMddHHmmssfff");
            ZalroDexProtocol zalroDexRequest = new ZalroDexProtocol()
            {
                Direction = "T",
                ModuleCode = moduleCode,
                FuncCode = functionCode,
                ProductCode = productCode,
                Timestamp = timestamp,
                BodyDomains = parameters
            };
            // Uses the send-only base overload, which connects and sends but reads no reply.
            this.clientBase.Request(zalroDexRequest.ToRequest(), isOnlySend);
            return Task.CompletedTask;
        }
        //发送同步等待
        public Task Request(string moduleCode, string functionCode, string productCode, List<string> parameters = null, Action<ZalroDexProtocol> resultAction = null)
        {
            string timestamp = DateTime.Now.ToString("yyMMddHHmmssfff");
            ZalroDexProtocol zalroDexRequest = new ZalroDexProtocol()
            {
                Direction = "T",
                ModuleCode = moduleCode,
                FuncCode = functionCode,
                ProductCode = productCode,
                Timestamp = timestamp,
                BodyDomains = parameters
            };
            // The base receives one reply and runs this callback before it returns, so
            // resultAction has already run when the completed task is returned. Parse and
            // validation failures reach the caller as VisionException.
            this.clientBase.Request(zalroDexRequest.ToRequest(), (response) =>
            {
                resultAction?.Invoke(zalroDexRequest.FromResponse(response));
            });
            return Task.CompletedTask;
        }

        private static readonly Common.Logger.ILogger log = Common.Logger.LogFactory.Get();
        //发送异步等待
        public Task Request(string moduleCode, string functionCode, string productCode, List<string> parameters = null, Action<ZalroDexProtocol> responseAction = null, Action<ZalroDexProtocol> resultAction = null)
        {
            string timestamp = DateTime.Now.ToString("yyMMddHHmmssfff");
            // Set inside the callback, which the base runs within Request, so its value is final
            // by the check below.
            bool isMultiPacks = false;
            ZalroDexProtocol zalroDexRequest = new ZalroDexProtocol()
            {
                Direction = "T",
                ModuleCode = moduleCode,
                FuncCode = functionCode,
                ProductCode = productCode,
                Timestamp = timestamp,
                BodyDomains = parameters
            };
            this.clientBase.Request(zalroDexRequest.ToRequest(), (response) =>
            {
                ZalroDexProtocol zalroDexResponse = zalroDexRequest.FromResponse(response);
                // responseAction gets the first frame of the reply, parsed again from the same
                // text.
                responseAction?.Invoke(zalroDexRequest.FromResponse(response));
                // A reply with a second frame right after the first already holds the result, so
                // no further read is made.
                if (zalroDexResponse.ZalroDexSubProtocol != null)
                {
                    log.Debug("粘包处理...");
                    resultAction?.Invoke(zalroDexResponse.ZalroDexSubProtocol);
                    isMultiPacks = true;
                }
            });
            if (!isMultiPacks)
            {
                // Otherwise the result comes as a separate reply on the same connection, read on a
                // pool thread so that the caller can await it.
                return Task.Run(() =>
                {
                    string response = null;
                    try
                    {
                        // Waits up to the receive timeout given to the constructor. Any read error
                        // arrives here as a Receive_Timeout VisionException.
                        response = clientBase.GetResult();
                    }
                    catch (Exception ex)
                    {
                        log.Error("获取视觉结果异常: " + ex.Message, ex);
                        throw;
                    }
                    // A failed read or a bad result is logged and faults the returned task.
                    try
                    {
                        resultAction?.Invoke(zalroDexRequest.FromResponse(response));
                    }
                    catch (Exception ex)
                    {
                        log.Error("处理视觉结果异常: " + ex.Message, ex);
                        throw;
                    }
                });
            }
            else
            {
                return Task.CompletedTask;
            }
        }
    }
}

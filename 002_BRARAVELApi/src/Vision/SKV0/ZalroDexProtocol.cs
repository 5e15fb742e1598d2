/*
 * Builds and parses comma-separated SKV0 frames: a header, a "#," marker, body fields and a ",$"
 * end marker. A request instance writes its frame with ToRequest and then parses the reply with
 * FromResponse. Each reply frame must match the request's timestamp, module and function codes and
 * carry result code 0000. When a reply holds a second frame right after the first, that frame
 * becomes ZalroDexSubProtocol.
 */
using System;
using System.Collections.Generic;

namespace BRARAVEL.Api.Vision.SKV0
{
    public class ZalroDexProtocol
    {
        public string Protocol { get; } = "SKV0";
        public string Direction { get; set; }
        public string ModuleCode { get; set; }
        public string FuncCode { get; set; }
        public string ProductCode { get; set; }
        public string Timestamp { get; set; }
        /// <summary>
        /// Requests always send 0000 in this slot. In parsed replies the seventh header field goes
        /// into ResultCode instead.
        /// </summary>
        public string OptionCode { get; set; } = "0000";
        public string ResultCode { get; set; }
        public List<string> BodyDomains { get; set; }
        /// <summary>
        /// Set only by FromResponse, when a second frame follows the first in one reply.
        /// </summary>
        public ZalroDexProtocol ZalroDexSubProtocol { get; set; }

        public string ToRequest()
        {
            // For module "01", function "02", product "P" and parameters ["x","y"] this yields
            // "SKV0,T,01,02,P,<timestamp>,0000,#,x,y,$".
            var request = Protocol + "," + Direction + "," + ModuleCode + "," + FuncCode + "," + ProductCode + "," + Timestamp + "," + OptionCode;
            // A null list gives ",#,,$". An empty list gives the same text, because Join returns
            // an empty string.
            if (BodyDomains == null)
                return request + ",#,,$";
            return request + ",#," + string.Join(",", BodyDomains.ToArray()) + ",$";
        }

        public ZalroDexProtocol FromResponse(string response, bool validate = true)
        {
            response = response.Trim();
            int headBeginIndex = response.IndexOf("#,");
            int headEndIndex = response.IndexOf(",$");
            ZalroDexProtocol zalroDexResponse = null;
            // Both markers must appear after position 0. Otherwise no first frame is parsed and
            // Parse_Error is thrown below. The head keeps its trailing comma, and a body "#,,$"
            // gives an empty string here.
            if (headBeginIndex > 0 && headEndIndex > 0)
            {
                string responseHead = response.Substring(0, headBeginIndex);
                string responseBody = response.Substring(headBeginIndex + 2, headEndIndex - headBeginIndex - 2);
                zalroDexResponse = ParseContent(responseHead, responseBody, validate);
            }
            // The searches start at the '$' of the first frame. In
            // "...,$SKV0,R,01,02,P,ts,0000,#,y,$" the sub-head becomes "$SKV0,R,01,02,P,ts,0000".
            // Its stray '$' lands in field 0, which ParseContent ignores.
            int tailIndex = response.IndexOf(",$", headEndIndex + 1);
            int subHeadIndex = response.IndexOf("#,", headEndIndex + 1);
            if (subHeadIndex > 0 && tailIndex > 0)
            {
                string subHead = response.Substring(headEndIndex + 1, subHeadIndex - headEndIndex - 2);
                string subBody = response.Substring(subHeadIndex + 2, tailIndex - subHeadIndex - 2);
                zalroDexResponse.ZalroDexSubProtocol = ParseContent(subHead, subBody, validate);
            }
            if (zalroDexResponse == null)
                throw new VisionException
                {
                    Type = VisionException.Parse_Error,
                    Detail = "视觉系统返回数据格式异常",
                };
            return zalroDexResponse;

        }

        private ZalroDexProtocol ParseContent(string head, string body, bool validate = true)
        {
            var zalroDexResponse = new ZalroDexProtocol()
            {
                BodyDomains = new List<string>()
            };
            try
            {
                // For "SKV0,R,01,02,P,ts,0000," the split gives fields 1 to 6 as direction,
                // module, function, product, timestamp and result code. A head with fewer fields
                // throws and becomes Parse_Error. An empty body still adds one empty string.
                var headDomains = head.Split(',');
                string[] bodyDomains = body.Split(',');
                zalroDexResponse.Direction = headDomains[1];
                zalroDexResponse.ModuleCode = headDomains[2];
                zalroDexResponse.FuncCode = headDomains[3];
                zalroDexResponse.ProductCode = headDomains[4];
                zalroDexResponse.Timestamp = headDomains[5];
                zalroDexResponse.ResultCode = headDomains[6];
                foreach (string bodyDomain in bodyDomains)
                    zalroDexResponse.BodyDomains.Add(bodyDomain);
            }
            catch (Exception ex)
            {
                throw new VisionException
                {
                    Type = VisionException.Parse_Error,
                    Detail = "视觉系统返回数据解析异常: " + ex.Message,
                };
            }
            if (validate)
            {
                // Compared with this instance, so FromResponse must run on the request object, and
                // a sub-frame must echo the same timestamp. Direction and product code are not
                // compared.
                if (!zalroDexResponse.Timestamp.Equals(Timestamp) || !zalroDexResponse.ModuleCode.Equals(ModuleCode) || !zalroDexResponse.FuncCode.Equals(FuncCode))
                    throw new VisionException
                    {
                        Type = VisionException.Result_Error,
                        Detail = "视觉系统返回数据验证异常"
                    };
            }
            // Checked even when validate is false, so any code other than 0000 is a Result_Error.
            if (!zalroDexResponse.ResultCode.Equals("0000"))
                throw new VisionException
                {
                    Type = VisionException.Result_Error,
                    Detail = "视觉系统异常, Code: " + zalroDexResponse.ResultCode,
                };
            return zalroDexResponse;
        }
    }
}

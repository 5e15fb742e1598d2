using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BRARAVEL.Api.Vision;
using BRARAVEL.Api.Vision.SKV0;
using VisionServer;
using Xunit;

namespace BRARAVEL.Tests
{
    public class VisionTests
    {
        /// <summary>
        /// Answers every read with one fixed reply, or with nothing when reply is null.
        /// </summary>
        private static TcpListener ReplyWith(string reply)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        while (stream.Read(new byte[4096], 0, 4096) > 0)
                            if (reply != null) stream.Write(Encoding.UTF8.GetBytes(reply), 0, Encoding.UTF8.GetByteCount(reply));
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static VisionException RequestError(int port, int timeout)
        {
            var client = new ZalroDexClient(port, timeout);
            Action request = () => client.Request("M", "F", "P", null, r => { });
            return Assert.Throws<VisionException>(request);
        }

        private static int PortOf(TcpListener listener) => ((IPEndPoint)listener.LocalEndpoint).Port;

        [Fact]
        public void AsyncRequestGetsItsAcknowledgementAndLaterItsResult()
        {
            using (var server = new VisionServerStandIn())
            {
                var client = new ZalroDexClient(server.Port, 2000);
                ZalroDexProtocol ack = null, result = null;

                var task = client.Request("M01", "F02", "SN-1", new List<string> { "x", "y" }, r => ack = r, r => result = r);

                Assert.True(task.Wait(2000));
                Assert.Equal("M01", ack.ModuleCode);
                Assert.Equal("SN-1", result.ProductCode);
                Assert.Equal(new[] { "x", "y" }, result.BodyDomains);
                Assert.Equal("0000", result.ResultCode);
            }
        }

        [Fact]
        public void CombinedPacketAndSyncRequestDeliverTheResultAtOnce()
        {
            using (var server = new VisionServerStandIn { Combined = true })
            {
                var client = new ZalroDexClient(server.Port, 2000);
                ZalroDexProtocol result = null, sync = null;

                client.Request("M01", "F02", "SN-2", new List<string> { "z" }, r => { }, r => result = r);
                Assert.Equal(new[] { "z" }, result.BodyDomains);

                client.Request("M01", "F03", "SN-3", new List<string> { "w" }, r => sync = r);
                Assert.Equal("F03", sync.FuncCode);
                Assert.Equal(new[] { "w" }, sync.ZalroDexSubProtocol.BodyDomains);
            }
        }

        [Fact]
        public void PlainRequestReachesTheServerAndItsReplyIsReadLater()
        {
            using (var server = new VisionServerStandIn { Combined = true })
            {
                var clientBase = new ZalroDexClientBase(server.Port, 2000);
                var request = new ZalroDexProtocol { Direction = "T", ModuleCode = "M", FuncCode = "F", ProductCode = "P", Timestamp = "250101000000000" };

                clientBase.Request(request.ToRequest(), true);
                var reply = request.FromResponse(clientBase.GetResult());

                Assert.Equal("P", reply.ZalroDexSubProtocol.ProductCode);
            }
        }

        [Fact]
        public void ConnectFailureReceiveTimeoutAndGarbledRepliesAreVisionExceptions()
        {
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = PortOf(closed);
            closed.Stop();
            var refused = RequestError(port, 500);
            Assert.Equal(VisionException.Conn_Fail, refused.Type);

            var silent = ReplyWith(null);
            var start = DateTime.Now;
            var timeout = RequestError(PortOf(silent), 300);
            Assert.Equal(VisionException.Receive_Timeout, timeout.Type);
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(3));
            silent.Stop();

            var garbled = ReplyWith("garbage");
            Assert.Equal(VisionException.Parse_Error, RequestError(PortOf(garbled), 1000).Type);
            garbled.Stop();
        }

        [Theory]
        [InlineData("SKV0,R,M,F,P,{0},0001,#,,$")]
        [InlineData("garbage")]
        [InlineData("SKV0,R,M,F,P,000000000000000,0000,#,,$")]
        public void BadRepliesAreParseErrors(string reply)
        {
            var request = new ZalroDexProtocol { ModuleCode = "M", FuncCode = "F", Timestamp = "250101000000000" };
            var protocolError = Assert.Throws<VisionException>(() => request.FromResponse(string.Format(reply, request.Timestamp)));
            Assert.Equal(reply == "garbage" ? VisionException.Parse_Error : VisionException.Result_Error, protocolError.Type);
        }
    }
}

/*
 * Exercises the vision client over real loopback TCP sockets: the ZalroDexClient asynchronous and
 * synchronous request paths, the lower-level ZalroDexClientBase send-then-read pair with its
 * Enabled switch, and ZalroDexProtocol reply parsing. Working exchanges run against a
 * VisionServerStandIn. Failure cases use one-shot listeners from ReplyWith, whose answer is
 * derived from each received text. Refused connections, receive timeouts, garbled text and an
 * acknowledgement with no result each surface as a VisionException of its own type.
 */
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
        /// Answers every read with the reply made from what was read, or with nothing when that is null.
        /// </summary>
        private static TcpListener ReplyWith(Func<string, string> reply)
        {
            // Port 0 lets the OS pick a free port, which callers read back with PortOf.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // Only one client is accepted. The thread reads until the peer closes, and any
                    // socket error, including the one raised when a test stops the listener, just
                    // ends the thread.
                    using (var client = listener.AcceptTcpClient())
                    {
                        var stream = client.GetStream();
                        var buffer = new byte[4096];
                        int count;
                        while ((count = stream.Read(buffer, 0, 4096)) > 0)
                        {
                            var answer = reply(Encoding.UTF8.GetString(buffer, 0, count));
                            // A null answer writes nothing, which leaves the client waiting until
                            // its own receive timeout.
                            if (answer != null) stream.Write(Encoding.UTF8.GetBytes(answer), 0, Encoding.UTF8.GetByteCount(answer));
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static VisionException RequestError(int port, int timeout)
        {
            var client = new ZalroDexClient(port, timeout);
            // The null body and single callback select the synchronous path, so a failure is
            // thrown straight out of Request.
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

                // With two callbacks Request returns a task. The first callback receives the
                // acknowledgement and the second the later result, which the test reads only after
                // the task finishes.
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
                // With Combined set, the server sends acknowledgement and result together, so the
                // result callback has already run when Request returns.
                Assert.Equal(new[] { "z" }, result.BodyDomains);

                client.Request("M01", "F03", "SN-3", new List<string> { "w" }, r => sync = r);
                // The synchronous reply keeps the function code at the top level and nests the
                // result body in ZalroDexSubProtocol.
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

                // Request only sends. The reply is fetched afterwards by GetResult and parsed
                // against the same request object by FromResponse.
                clientBase.Request(request.ToRequest(), true);
                var reply = request.FromResponse(clientBase.GetResult());

                Assert.Equal("P", reply.ZalroDexSubProtocol.ProductCode);

                clientBase.Enabled = false;
                // While Enabled is false, Request throws a VisionException instead of sending.
                // Setting it back to true restores sends on the same instance.
                Assert.Throws<VisionException>(() => clientBase.Request(request.ToRequest(), true));
                clientBase.Enabled = true;
                clientBase.Request(request.ToRequest(), true);
                Assert.Equal("P", request.FromResponse(clientBase.GetResult()).ZalroDexSubProtocol.ProductCode);
            }
        }

        [Fact]
        public void ConnectFailureReceiveTimeoutAndGarbledRepliesAreVisionExceptions()
        {
            // Starting and at once stopping a listener yields a loopback port with nothing
            // listening, so the connect is refused.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = PortOf(closed);
            closed.Stop();
            var refused = RequestError(port, 500);
            Assert.Equal(VisionException.Conn_Fail, refused.Type);

            var silent = ReplyWith(request => null);
            var start = DateTime.Now;
            var timeout = RequestError(PortOf(silent), 300);
            Assert.Equal(VisionException.Receive_Timeout, timeout.Type);
            // The 3-second bound checks that the client gives up near its 300 ms timeout instead
            // of hanging.
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(3));
            silent.Stop();

            var garbled = ReplyWith(request => "garbage");
            Assert.Equal(VisionException.Parse_Error, RequestError(PortOf(garbled), 1000).Type);
            garbled.Stop();

            // Echoing the request with its direction T turned into R gives an acknowledgement
            // only. No result follows, so the returned task faults.
            var ackOnly = ReplyWith(request => request.Replace("SKV0,T,", "SKV0,R,"));
            var late = new ZalroDexClient(PortOf(ackOnly), 300).Request("M", "F", "P", null, r => { }, r => { });
            var error = Assert.Throws<AggregateException>(() => late.Wait(2000));
            // Task.Wait wraps the failure in an AggregateException, so InnerException is unwrapped
            // to read the Receive_Timeout type.
            Assert.Equal(VisionException.Receive_Timeout, ((VisionException)error.InnerException).Type);
            ackOnly.Stop();
        }

        [Theory]
        [InlineData("SKV0,R,M,F,P,{0},0001,#,,$")]
        [InlineData("garbage")]
        [InlineData("SKV0,R,M,F,P,000000000000000,0000,#,,$")]
        public void BadRepliesAreParseErrors(string reply)
        {
            var request = new ZalroDexProtocol { ModuleCode = "M", FuncCode = "F", Timestamp = "250101000000000" };
            // The {0} slot takes the request's own timestamp, so the first reply fails only
            // through result code 0001. The third has code 0000 but a timestamp that differs from
            // the request's.
            var protocolError = Assert.Throws<VisionException>(() => request.FromResponse(string.Format(reply, request.Timestamp)));
            // Only unparsable text is a Parse_Error, while both well-formed replies are rejected
            // as Result_Error.
            Assert.Equal(reply == "garbage" ? VisionException.Parse_Error : VisionException.Result_Error, protocolError.Type);
        }
    }
}

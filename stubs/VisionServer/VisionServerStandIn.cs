// Stands in for the camera's vision server, a device program that cannot be had here. It does no
// image work: it takes SKV0 request frames on 127.0.0.1 and answers each with an acknowledgement
// frame and a result frame that echo the request's module, function, product code and timestamp,
// with result code 0000; the result carries the request's body.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace VisionServer
{
    public class VisionServerStandIn : IDisposable
    {
        private readonly TcpListener listener;

        /// <summary>Port 0 takes a free port; Port tells which.</summary>
        public VisionServerStandIn(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get; }

        /// <summary>Sends acknowledgement and result in one write, as one packet.</summary>
        public bool Combined { get; set; }

        /// <summary>Milliseconds between the acknowledgement and the result when they go apart.</summary>
        private const int ResultDelay = 100;

        public static void Main(string[] args)
        {
            using (var server = new VisionServerStandIn(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                Console.WriteLine($"SKV0 vision stand-in on 127.0.0.1:{server.Port}, close input to stop");
                Console.In.ReadToEnd();
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // the listener was stopped
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                var pending = new StringBuilder();
                var buffer = new byte[8192];
                try
                {
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        pending.Append(Encoding.UTF8.GetString(buffer, 0, count));
                        int end;
                        while ((end = pending.ToString().IndexOf(",$", StringComparison.Ordinal)) >= 0)
                        {
                            var frame = pending.ToString(0, end + 2).Trim();
                            pending.Remove(0, end + 2);
                            Answer(stream, frame);
                        }
                    }
                }
                catch (Exception)
                {
                    // the client went away
                }
            }
        }

        private void Answer(NetworkStream stream, string frame)
        {
            int bodyStart = frame.IndexOf(",#,", StringComparison.Ordinal);
            var head = frame.Substring(0, bodyStart).Split(',');
            var body = frame.Substring(bodyStart + 3, frame.Length - bodyStart - 5);
            // SKV0,Direction,Module,Func,Product,Timestamp,Result,#,body,$
            var reply = $"SKV0,R,{head[2]},{head[3]},{head[4]},{head[5]},0000,#,";
            var ack = reply + ",$";
            var result = reply + body + ",$";
            if (Combined)
            {
                Write(stream, ack + result);
                return;
            }
            Write(stream, ack);
            Thread.Sleep(ResultDelay);
            Write(stream, result);
        }

        private static void Write(NetworkStream stream, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

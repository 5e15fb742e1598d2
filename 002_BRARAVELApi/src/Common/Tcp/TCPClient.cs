/*
 * Wraps one TcpClient and its NetworkStream for text exchange with a fixed host and port. Connect
 * must run before Send, Recevie or Clear, because those use the client and stream it creates.
 * Calling Connect again disposes the old stream and socket first. ReceiveTimeout and KeepAlived
 * are read only by Connect, so a change takes effect at the next connect.
 */
using System;
using System.Net.Sockets;
using System.Text;

namespace BRARAVEL.Api.Common.Tcp
{
    /// <summary>
    /// TCP 文本客户端：连接、发送、带超时的接收、清空未读数据。
    /// Send / Recevie 的 bool 参数为 true 时按 UTF-8 编码，false 时按 ASCII 编码。
    /// </summary>
    public class TCPClient
    {
        private readonly string host;
        private readonly int port;
        /// <summary>
        /// Both stay null until the first Connect and are replaced on each reconnect.
        /// </summary>
        private TcpClient client;
        private NetworkStream stream;

        public TCPClient(string host, int port)
        {
            this.host = host;
            this.port = port;
        }

        /// <summary>
        /// 是否开启 TCP KeepAlive
        /// </summary>
        public bool KeepAlived { get; set; }

        /// <summary>
        /// 接收超时（毫秒）
        /// </summary>
        public int ReceiveTimeout { get; set; } = 5000;

        /// <summary>
        /// 在 mills 毫秒内检查连接是否可用：对端关闭或从未连接都返回 false
        /// </summary>
        public bool IsConnected(int mills)
        {
            // A client that was never connected, or that the socket already reports as
            // disconnected, counts as down without polling.
            if (client == null || !client.Connected)
                return false;
            var socket = client.Client;
            // Poll takes microseconds, hence mills * 1000; with mills=100 it waits up to 100 ms.
            // Readable with zero bytes available means the peer closed. Pending data, or an open
            // socket that stays quiet, both count as connected.
            return !(socket.Poll(mills * 1000, SelectMode.SelectRead) && socket.Available == 0);
        }

        /// <summary>
        /// 关闭旧连接并重新连接，失败时抛出 SocketException
        /// </summary>
        public void Connect()
        {
            stream?.Dispose();
            client?.Close();
            // With the timeout set on the new client, a blocking stream Read fails after
            // ReceiveTimeout ms instead of waiting forever.
            client = new TcpClient { ReceiveTimeout = ReceiveTimeout };
            client.Connect(host, port);
            // KeepAlive is applied after connecting, using the current KeepAlived value.
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, KeepAlived);
            stream = client.GetStream();
        }

        /// <summary>
        /// 丢弃已到达但未读取的数据
        /// </summary>
        public void Clear()
        {
            // Each pass reads at most 4096 bytes and never more than Available, so the loop does
            // not block. Data that arrives after Available reaches 0 is left for the next read.
            var buffer = new byte[4096];
            while (client.Available > 0)
                stream.Read(buffer, 0, Math.Min(buffer.Length, client.Available));
        }

        public void Send(string message, bool utf8)
        {
            var bytes = TextEncoding(utf8).GetBytes(message);
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        /// <summary>
        /// 读取一次到达的数据；超时未收到数据抛出 IOException，对端关闭抛出 SocketException
        /// </summary>
        public string Recevie(bool utf8)
        {
            var buffer = new byte[8192];
            // Returns whatever one Read delivers. That can be part of a message or several
            // messages, so callers must do their own framing.
            int count = stream.Read(buffer, 0, buffer.Length);
            // A Read returning 0 means the peer closed the connection, and it is reported as
            // ConnectionReset.
            if (count == 0)
                throw new SocketException((int)SocketError.ConnectionReset);
            // In ASCII mode, bytes above 127 decode as '?'.
            return TextEncoding(utf8).GetString(buffer, 0, count);
        }

        private static Encoding TextEncoding(bool utf8)
        {
            return utf8 ? System.Text.Encoding.UTF8 : System.Text.Encoding.ASCII;
        }
    }
}

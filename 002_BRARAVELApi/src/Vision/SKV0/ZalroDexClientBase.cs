/*
 * Owns one TCPClient to a vision program on the local host and runs the connect, send and receive
 * steps of each request. Failures become a VisionException typed Conn_Fail, Receive_Timeout or
 * Parse_Error. Each request keeps the existing connection if it answers a 100 ms check and
 * reconnects otherwise. After a failed send it resends once. A reply is either read inside Request
 * and handed to a callback, or left unread for a later GetResult call that follows a send-only
 * Request.
 */
using BRARAVEL.Api.Common.Logger;
using BRARAVEL.Api.Common.Tcp;
using System;

namespace BRARAVEL.Api.Vision.SKV0
{
    public class ZalroDexClientBase
    {
        /// <summary>
        /// Read once, when the constructor builds the TCPClient, so changing it later does not move
        /// the connection.
        /// </summary>
        public string Address { get; set; } = "127.0.0.1";
        public int Port { get; set; }
        /// <summary>
        /// Only stored. Reads use the ReceiveTimeout passed to the constructor, so setting this
        /// later does not change them.
        /// </summary>
        public int TIMEOUT { get; set; } = 5000;
        public bool TestMode { get; set; } = false;
        public bool Enabled { get; set; } = true;
        public bool Running { get; set; } = false;
        protected static readonly ILogger log = LogFactory.Get();
        private TCPClient client = null;
        public ZalroDexClientBase(int port, int timeout)
        {
            this.TIMEOUT = timeout;
            this.Port = port;
            // The single client instance. Later Connect calls reuse it and never build a new one.
            this.client = new TCPClient(Address, Port) { KeepAlived = true, ReceiveTimeout = timeout };
        }
        public TCPClient Connect(int mills)
        {
            if (!Enabled)
                return null;
            // Reconnects only when the liveness check, given mills milliseconds, reports the link
            // down.
            if (!client.IsConnected(mills))
                client.Connect();
            return client;
        }
        public TCPClient Connect()
        {
            // Returns null when disabled; the requests then fail and keep the client.
            if (!Enabled)
                return null;
            // Unlike Connect(int), this reconnects without checking first. The send retries use
            // it.
            if (client != null)
                client.Connect();
            return client;
        }
        public void Reset(int index)
        {
            if (client != null)
                client.Clear();
            Running = false;
        }
        public void Request(string requestMsg, Action<string> responseAction = null)
        {
            try
            {
                // A disabled client fails here as Conn_Fail and keeps its connection for later.
                client = Connect(100) ?? throw new InvalidOperationException("视觉客户端未启用");
                // Calls Clear on the client and resets Running before the new frame goes out.
                Reset(0);
            }
            catch (Exception ex)
            {
                throw new VisionException
                {
                    Type = VisionException.Conn_Fail,
                    Source = ex.Message
                };
            }
            try
            {
                // A failed send is logged and retried once over a fresh connection. If the second
                // send fails, its raw exception propagates and is not wrapped in a
                // VisionException.
                client.Send(requestMsg, true);
            }
            catch (Exception ex)
            {
                log.Error("send failed", ex);
                client = Connect() ?? throw new InvalidOperationException("视觉客户端未启用");
                client.Send(requestMsg, true);
            }
            string response = null;
            try
            {
                // Reads one reply. Any error during the read becomes Receive_Timeout.
                response = client.Recevie(true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw new VisionException
                {
                    Type = VisionException.Receive_Timeout,
                    Source = ex.Message
                };
            }
            try
            {
                // Errors from the callback are rethrown as Parse_Error; a VisionException, such as
                // a Result_Error from validation, keeps its type.
                responseAction?.Invoke(response);
            }
            catch (Exception ex) when (!(ex is VisionException))
            {
                log.Error(ex.Message);
                throw new VisionException
                {
                    Type = VisionException.Parse_Error,
                    Source = ex.Message
                };
            }
        }

        /// <summary>
        /// Send-only: no reply is read here, so any reply waits on the connection for GetResult.
        /// </summary>
        public void Request(string requestMsg, bool isOnlySend = true)
        {
            try
            {
                client = Connect(100) ?? throw new InvalidOperationException("视觉客户端未启用");
                Reset(0);
            }
            catch (Exception ex)
            {
                // Unlike the callback overload, this path logs the connect failure before wrapping
                // it.
                log.Error(ex.Message);
                throw new VisionException
                {
                    Type = VisionException.Conn_Fail,
                    Source = ex.Message
                };
            }
            try
            {
                client.Send(requestMsg, true);
            }
            catch (Exception ex)
            {
                log.Error("send failed", ex);
                client = Connect() ?? throw new InvalidOperationException("视觉客户端未启用");
                client.Send(requestMsg, true);
            }
        }

        /// <summary>
        /// Reads the next reply on the connection the last Request used, waiting up to the receive
        /// timeout. Any read error becomes Receive_Timeout.
        /// </summary>
        public string GetResult()
        {
            try
            {
                return client.Recevie(true);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message);
                throw new VisionException
                {
                    Type = VisionException.Receive_Timeout,
                    Source = ex.Message
                };
            }
        }
    }
}

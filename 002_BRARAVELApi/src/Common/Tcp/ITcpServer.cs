/*
 * TCP server contract where SetHost takes address, port and a keep-alive flag, and Listen takes a
 * cache size plus a string-to-string worker or a Socket worker.
 */
using System;
using System.Net.Sockets;

namespace BRARAVEL.Api.Common.Tcp
{
    public interface ITcpServer
    {
        void SetHost(string address, int port, bool keepAlived);
        void Listen(int cacheSize, Func<string, string> worker);
        void Listen(int cacheSize, Action<Socket> worker);
        void Close();
    }
}

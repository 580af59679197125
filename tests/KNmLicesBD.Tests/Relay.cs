using System;
using System.Net;
using System.Net.Sockets;

namespace KNmLicesBD.Tests
{
    /// <summary>
    /// A loopback relay in front of the stand-in. Once DropAnswer is set, the next answer the
    /// stand-in sends is not handed on: the relay cuts that connection, so the call has run on the
    /// server and its answer is lost.
    /// </summary>
    public sealed class Relay : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly int target;
        public volatile bool DropAnswer;

        public Relay(int target)
        {
            this.target = target;
            listener.Start();
            Accept();
        }

        public string Address
        {
            get { return "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        async void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = await listener.AcceptTcpClientAsync();
                    TcpClient server = new TcpClient();
                    await server.ConnectAsync(IPAddress.Loopback, target);
                    Pump(client, server, false);
                    Pump(server, client, true);
                }
            }
            catch (Exception)
            {
            }
        }

        async void Pump(TcpClient from, TcpClient to, bool answers)
        {
            byte[] buffer = new byte[65536];
            try
            {
                int read;
                while ((read = await from.GetStream().ReadAsync(buffer, 0, buffer.Length)) > 0 && !(answers && DropAnswer))
                    await to.GetStream().WriteAsync(buffer, 0, read);
            }
            catch (Exception)
            {
            }
            if (answers)
                DropAnswer = false;
            from.Close();
            to.Close();
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using StandIns;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// Starts the stand-ins of stubs/ once on a free loopback port for all the tests that use them.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public WebApplication App { get; } = StandIn.Start("http://127.0.0.1:0");

        public string Url => App.Urls.First();

        /// <summary>
        /// A loopback address that nothing listens on.
        /// </summary>
        public static string DeadUrl()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port;
        }

        public void Dispose()
        {
            App.StopAsync().Wait();
        }
    }

    [CollectionDefinition("stand-ins")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}

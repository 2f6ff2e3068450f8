using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Threading;
using SharePointStub;
using Xunit;

namespace SPListItemManager.Tests
{
    /// <summary>
    /// The SharePoint stand-in of stubs/, with its sample data, on a free loopback port.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public readonly string Url;
        public readonly NetworkCredential Ana = new NetworkCredential("ana", "Clave.123", "EJEMPLO");
        private readonly Server server;

        public StandIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            this.server = new Server(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.xml"));
            this.server.Start();
            this.Url = "http://localhost:" + port;
        }

        public void Dispose()
        {
            this.server.Stop();
        }

        /// <summary>
        /// Runs Windows Forms code on its own STA thread; a modal message box left open fails the
        /// test instead of hanging it.
        /// </summary>
        public static void OnUiThread(Action action)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromMinutes(1)), "The form did not finish: a message box is open.");
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}

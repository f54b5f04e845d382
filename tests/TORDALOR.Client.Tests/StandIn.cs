using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TORDALOR.Client.Configuration;
using TORDALOR.Stubs.Backend;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TORDALOR.Client.Tests
{
    /// <summary>
    /// Starts the stand-in backend in-process on a free 127.0.0.1 port and points the client at it, as a web site's
    /// configuration would
    /// </summary>
    public class StandIn : IDisposable
    {
        // Test persons of the stand-in's data file
        public const string AnnaPid = "9208-2002-2-111111111111";
        public const string AnnaCpr = "0101701234";
        public const string BoPid = "9208-2002-2-222222222222";
        public const string BoCpr = "0202802345";
        public const string BoUuid = "0a1b2c3d-0000-4000-8000-000000000002";

        public BackendHost Host { get; }
        public TordalorConfiguration Configuration { get; }

        /// <summary>
        /// Services built with no arguments read this static configuration. That is why tests in
        /// the assembly must not run in parallel.
        /// </summary>
        public StandIn()
        {
            // Port 0 lets the OS choose a free port. The listener is stopped right away to release
            // the port for the backend host.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var address = "http://127.0.0.1:" + ((IPEndPoint)socket.LocalEndpoint).Port + "/";
            socket.Stop();

            Host = new BackendHost(BackendData.Load(TestIdentities.FileBeside("backend-data.json")), address);
            Host.Start();

            Configuration = new TordalorConfiguration(File.ReadAllText(TestIdentities.FileBeside("client-credentials.json")));
            // Replaces whatever backend URL the credentials file holds, so the client talks to
            // this in-process host.
            Configuration.ClientConfiguration.BackendUrl = address;
            ConfigSetter.SetStatic(Configuration);
            LocalBackendConfigFactory.Configuration = Configuration;
        }

        public void Dispose()
        {
            // Only the host is disposed. The static configuration stays set.
            Host.Dispose();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }
}

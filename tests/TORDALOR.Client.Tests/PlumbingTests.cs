/*
 * Exercises the transport plumbing against the shared StandIn backend. The tests cover a
 * hand-wrapped PingAlive call through WebClientHttpSender, the debug lines the client logs through
 * TordalorClientLogger during a CPR lookup, and CertificateLoader finding a certificate added to
 * the current user's store.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Client.Api.Stubs;
using TORDALOR.Client.Logging;
using TORDALOR.Client.Services;
using TORDALOR.Client.Setup;
using TORDALOR.Core.Api;
using TORDALOR.Core.Api.Services.Monitoring;
using TORDALOR.Core.Transport;
using Xunit;

namespace TORDALOR.Client.Tests
{
    [Collection("StandIn")]
    public class PlumbingTests
    {
        private readonly StandIn standIn;

        public PlumbingTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void WebClientHttpSenderSendsOneCall()
        {
            var client = standIn.Configuration.ClientConfiguration;
            var envelope = new Envelope<PingAliveRequest>(new PingAliveRequest()) { ClientIdentifier = client.Guid, TransactionIdentifier = "tx-1" };
            // The request is wrapped with the backend certificate and the client's PKCS#12, and
            // the response is unwrapped with the two swapped, because it travels the other way.
            new SecurityHandler(client.BackendCertificate, client.Pkcs12).Wrap(envelope);

            var response = new WebClientHttpSender<PingAliveWebservice>(client.GetApiBackendUrl()).Send<PingAliveRequest, PingAliveResponse>(envelope, "PingAlive");
            new SecurityHandler(client.Pkcs12, client.BackendCertificate).Unwrap(response);

            Assert.IsType<PingAliveResponse>(response.Body);
            Assert.Equal("tx-1", response.TransactionIdentifier);
        }

        [Fact]
        public void TordalorClientLoggerReceivesTheSendersDebugLines()
        {
            var lines = new List<string>();
            TordalorClientLogger.RegisterDebugAndInfo(lines.Add);
            try
            {
                new CprPidService().PidFromCpr(StandIn.AnnaCpr);
            }
            finally
            {
                // The no-op callback is registered in finally, so it is set even when the lookup
                // throws.
                TordalorClientLogger.RegisterDebugAndInfo(line => { });
            }
            // The request line names the API base URL followed by the CprPid LookupCpr path.
            Assert.Contains(lines, line => line.StartsWith("Request: Endpoint: " + standIn.Configuration.ClientConfiguration.GetApiBackendUrl() + "/api/v2/CprPid/LookupCpr"));
            Assert.Contains(lines, line => line.StartsWith("Response: Endpoint:"));
        }

        [Fact]
        public void CertificateLoaderFindsACertificateInTheStore()
        {
            var certificate = new X509Certificate2(standIn.Configuration.ClientConfiguration.Pkcs12.RawData);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            // ReadWrite is needed to add the certificate; the finally block removes it and closes
            // the store even when the lookup fails.
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            try
            {
                // The lookup is by the certificate's own thumbprint in CurrentUser, so the match
                // must be that same certificate.
                var found = new CertificateLoader().ReadAndParseCapiCertificate(certificate.Thumbprint, X509FindType.FindByThumbprint, StoreLocation.CurrentUser);
                Assert.Equal(certificate.Thumbprint, found.Thumbprint);
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }
    }
}

/*
 * Tests SecurityHandler on its own, with no backend: an envelope is wrapped, serialized and parsed
 * back as the receiving side would read it, then unwrapped. Each body type gets its own
 * protection. ErrorFlowResult goes out unsigned, MatchPidCprResponse signed with readable JSON,
 * and CprPidLookupRequest encrypted. Swapping content and key, changing the transaction id,
 * stripping the signature, relabelling the body type, or unwrapping with the wrong certificates
 * must all throw CryptographicException. The class has no collection attribute and uses
 * TestIdentities directly.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using TORDALOR.Core.Api;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Services.Monitoring;
using TORDALOR.Core.Api.Services.NemID;
using TORDALOR.Core.Configuration;
using TORDALOR.Core.ExtensionMethods;
using TORDALOR.Core.Transport;
using Xunit;

namespace TORDALOR.Client.Tests
{
    public class SecurityHandlerTests
    {
        // From the client to the backend: the client wraps with it, the backend unwraps with it
        private static readonly SecurityHandler ClientToBackend = new SecurityHandler(TestIdentities.Backend, TestIdentities.Client.Pkcs12);

        /// <summary>
        /// Unwrapping then works on a fresh copy built from the wire JSON, not on the object Wrap
        /// changed in memory.
        /// </summary>
        private static Envelope<T> Sent<T>(Envelope<T> wrapped) where T : Body
        {
            // What the other side reads off the wire
            return (Envelope<T>)EnvelopeFactory.DeserializeAsEnvelopeOf(wrapped.BodyType, wrapped.Serialize.Content.FromBase64().AsUTF8String());
        }

        private static Envelope<CprPidLookupRequest> WrappedLookup()
        {
            // The CPR in this request is expected to be unreadable once the envelope is wrapped.
            var envelope = new Envelope<CprPidLookupRequest>(new CprPidLookupRequest { Cpr = "0101701234" }) { ClientIdentifier = "client", TransactionIdentifier = "tx" };
            ClientToBackend.Wrap(envelope);
            return Sent(envelope);
        }

        [Fact]
        public void EachProtectionLevelRoundTrips()
        {
            var clear = new Envelope<ErrorFlowResult>(new ErrorFlowResult { Message = "clear" });
            ClientToBackend.Wrap(clear);
            var received = Sent(clear);
            Assert.Null(received.Signature);
            // The unsigned envelope is unwrapped with the expected body type name passed in, while
            // the signed and encrypted ones below are unwrapped without it.
            ClientToBackend.Unwrap(received, typeof(ErrorFlowResult).FullName);
            Assert.Equal("clear", received.Body.Message);

            var signed = new Envelope<MatchPidCprResponse>(new MatchPidCprResponse { Match = true });
            ClientToBackend.Wrap(signed);
            var receivedSigned = Sent(signed);
            Assert.NotNull(receivedSigned.Signature);
            // Signing leaves the body readable in Content, so the JSON field is visible before
            // Unwrap.
            Assert.Contains("\"Match\":true", receivedSigned.Content);
            ClientToBackend.Unwrap(receivedSigned);
            Assert.True(receivedSigned.Body.Match);

            var encrypted = WrappedLookup();
            ClientToBackend.Unwrap(encrypted);
            Assert.Equal("0101701234", encrypted.Body.Cpr);
        }

        [Fact]
        public void EncryptedBodyIsNotReadableInTheSentJson()
        {
            var envelope = new Envelope<CprPidLookupRequest>(new CprPidLookupRequest { Cpr = "0101701234" });
            ClientToBackend.Wrap(envelope);
            // Neither the serialized envelope nor its Content, decoded from base64, contains the
            // CPR.
            var json = envelope.Serialize.Content.FromBase64().AsUTF8String();
            Assert.DoesNotContain("0101701234", json);
            Assert.DoesNotContain("0101701234", Encoding.UTF8.GetString(Convert.FromBase64String(envelope.Content)));
        }

        [Fact]
        public void TamperedEnvelopesAreRefused()
        {
            var changedBody = WrappedLookup();
            var other = WrappedLookup();
            // Taking both the content and the encrypted key from another valid envelope still
            // fails, so a consistent pair from a different message is not accepted.
            changedBody.Content = other.Content;
            changedBody.EncryptedKey = other.EncryptedKey;
            Assert.Throws<CryptographicException>(() => ClientToBackend.Unwrap(changedBody));

            var changedTransaction = WrappedLookup();
            // Changing only the transaction identifier is caught as well.
            changedTransaction.TransactionIdentifier = "another";
            Assert.Throws<CryptographicException>(() => ClientToBackend.Unwrap(changedTransaction));

            var stripped = WrappedLookup();
            // A removed signature is refused rather than treated as an unsigned envelope.
            stripped.Signature = null;
            Assert.Throws<CryptographicException>(() => ClientToBackend.Unwrap(stripped));

            var wrongSender = WrappedLookup();
            // A handler built with the backend certificate in both places, instead of the client's
            // PKCS#12, cannot unwrap what the client wrapped.
            Assert.Throws<CryptographicException>(() => new SecurityHandler(TestIdentities.Backend, TestIdentities.Backend).Unwrap(wrongSender));
        }

        [Fact]
        public void BodyThatShouldBeEncryptedAndIsNotIsRefused()
        {
            // A signed envelope relabelled as a body type that must be encrypted
            var signed = new Envelope<PingAliveRequest>(new PingAliveRequest()) { ClientIdentifier = "client" };
            ClientToBackend.Wrap(signed);
            // The envelope keeps PingAlive's signature but now claims an encrypted body type while
            // holding plain JSON, and Unwrap must refuse it.
            signed.BodyType = typeof(CprPidLookupRequest).FullName;
            signed.Content = "{\"Cpr\":\"0101701234\"}";
            var relabelled = (Envelope<CprPidLookupRequest>)EnvelopeFactory.DeserializeAsEnvelopeOf(signed.BodyType, signed.Serialize.Content.FromBase64().AsUTF8String());
            Assert.Throws<CryptographicException>(() => ClientToBackend.Unwrap(relabelled));
        }

        [Fact]
        public void ClientConfigDataReadsTheCredentialsJson()
        {
            var config = TestIdentities.Client;
            Assert.Equal("3f6c2b1e-8d4a-4c7e-9b2f-5a1d0e7c4b21", config.Guid);
            // The client config holds the Guid and API URL from the credentials JSON, a PKCS#12
            // with its private key, and the same backend certificate that TestIdentities.Backend
            // holds.
            Assert.Equal("http://127.0.0.1:8460", config.GetApiBackendUrl());
            Assert.True(config.Pkcs12.HasPrivateKey);
            Assert.Equal(TestIdentities.Backend.Thumbprint, config.BackendCertificate.Thumbprint);
        }
    }
}

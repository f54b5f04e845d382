/*
 * Checks the ways a NemID flow answer is refused. Each test builds a frame, has Browser.Answer
 * post a person or a cancel to it, and hands the answer to a validator. The expected outcome is a
 * ValidationException with a given FlowStatus, an ArgumentNullException or a
 * CryptographicException. The expiry test changes FlowLifetimeMinutes on the shared host, which
 * every test in the StandIn collection sees, so it restores the value in finally.
 */
using System;
using System.Security.Cryptography;
using TORDALOR.Client.Api.Exceptions;
using TORDALOR.Client.Frame.NemId;
using TORDALOR.Client.Validation.NemID;
using TORDALOR.Client.Validation.NetsBroker;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Stubs.Backend;
using Xunit;

namespace TORDALOR.Client.Tests
{
    [Collection("StandIn")]
    public class FlowRuleTests
    {
        private readonly StandIn standIn;

        public FlowRuleTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void WrongOrMissingChallengeIsRefused()
        {
            var builder = new NemIDFrameBuilder();
            var answer = Browser.Answer(builder, StandIn.AnnaPid);
            // Without a challenge, or with the TransactionIdentifier of a different builder, the
            // answer fails as ValidationError. The builder's own identifier, passed here through
            // WithChallenge, lets the PID through.
            Assert.Equal(FlowStatus.ValidationError, Assert.Throws<ValidationException>(() => new NemIDFlowValidator().Validate(answer)).Status);
            Assert.Equal(FlowStatus.ValidationError, Assert.Throws<ValidationException>(() => new NemIDFlowValidator().Validate(answer, new NemIDFrameBuilder().TransactionIdentifier)).Status);
            Assert.Equal(StandIn.AnnaPid, new NemIDFlowValidator().WithChallenge(builder.TransactionIdentifier).Validate(answer).AuthenticationInfo.Pid);
        }

        [Fact]
        public void CancelledFlowIsAUserCancel()
        {
            var builder = new NemIDFrameBuilder();
            var cancelled = Assert.Throws<ValidationException>(() => new NemIDFlowValidator().Validate(Browser.Answer(builder, null, true), builder.TransactionIdentifier));
            Assert.Equal(FlowStatus.UserCancel, cancelled.Status);
            Assert.False(cancelled.FlowExpired);
        }

        [Fact]
        public void ExpiredFlowIsRefusedAsExpired()
        {
            // A negative lifetime makes the flow expired as soon as it starts; the finally block
            // puts back 10 so later tests in the collection run with a positive lifetime.
            standIn.Host.Data.FlowLifetimeMinutes = -1;
            try
            {
                var builder = new NemIDFrameBuilder();
                var expired = Assert.Throws<ValidationException>(() => new NemIDFlowValidator().Validate(Browser.Answer(builder, StandIn.AnnaPid), builder.TransactionIdentifier));
                Assert.True(expired.FlowExpired);
            }
            finally
            {
                standIn.Host.Data.FlowLifetimeMinutes = 10;
            }
        }

        [Fact]
        public void FrameRefusesUnknownPersonsAndNonSigners()
        {
            var unknown = new NemIDFrameBuilder();
            // A PID the frame does not know gives FlowError, not ValidationError, and is not
            // reported as expired.
            var refused = Assert.Throws<ValidationException>(() => new NemIDFlowValidator().Validate(Browser.Answer(unknown, "9208-2002-2-000000000000"), unknown.TransactionIdentifier));
            Assert.Equal(FlowStatus.FlowError, refused.Status);
            Assert.False(refused.FlowExpired);

            var document = new NemIDDocumentFrameBuilder(Guid.NewGuid()).SignerPid(StandIn.BoPid);
            // The document frame is set up for BoPid as signer but answered with AnnaPid, so
            // validation fails with a message about the signer list.
            Assert.Contains("is not among the signers", Assert.Throws<ValidationException>(() => new NemIDFlowValidator().Validate(Browser.Answer(document, StandIn.AnnaPid), document.TransactionIdentifier)).Message);
        }

        [Fact]
        public void EmptyResponseIsRefused()
        {
            // An empty string counts as missing input and throws ArgumentNullException, just as
            // null does for the MitID validator.
            Assert.Throws<ArgumentNullException>(() => new NemIDFlowValidator().Validate(""));
            Assert.Throws<ArgumentNullException>(() => new MitIDAcceptFlowValidator().Validate(null));
        }

        [Fact]
        public void ResultWrappedForAnotherClientIsRefused()
        {
            // This registration reuses the host's own certificate under a different Guid, so the
            // result is wrapped for another client id. The validator is expected to throw
            // CryptographicException here, not ValidationException.
            var other = new RegisteredClient { Guid = "another-client", CertificateBase64 = Convert.ToBase64String(standIn.Host.Data.Certificate.RawData) };
            var result = new NemIDFlowResult { Status = FlowStatus.Ok, AuthenticationInfo = new AuthenticationInfo { Pid = StandIn.AnnaPid } };
            var forOther = standIn.Host.WrapFor(other, result, "tx").Content;
            Assert.Throws<CryptographicException>(() => new NemIDFlowValidator().Validate(forOther, "tx"));
        }
    }
}

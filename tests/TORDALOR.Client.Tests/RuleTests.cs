/*
 * Checks the input rules of the client services and of the document builder, and how backend
 * refusals surface. Bad attribute arguments give ArgumentException or ArgumentNullException. The
 * CPR, PID and AD services throw InvalidOperationException for missing or short values. Refusals
 * by the backend arrive as BackendException carrying the backend's status and message. The last
 * test swaps the static configuration for one with an unknown client Guid and restores the
 * fixture's configuration in finally.
 */
using System;
using System.IO;
using TORDALOR.Client.Api.Exceptions;
using TORDALOR.Client.Configuration;
using TORDALOR.Client.Document;
using TORDALOR.Client.LocalBackendServices;
using TORDALOR.Client.Services;
using TORDALOR.Core.Api.Services.Document;
using Xunit;

namespace TORDALOR.Client.Tests
{
    [Collection("StandIn")]
    public class RuleTests
    {
        private readonly StandIn standIn;

        public RuleTests(StandIn standIn)
        {
            this.standIn = standIn;
        }

        [Fact]
        public void ServicesCheckTheirInput()
        {
            var attributes = new AttributeService();
            // CPR: and CVR: identifiers, a null identifier and attribute id 0 are all refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => attributes.GetAttribute("CPR:0101701234", 1));
            Assert.Throws<ArgumentException>(() => attributes.GetAttribute("CVR:12345678", 1));
            Assert.Throws<ArgumentException>(() => attributes.GetAttribute(null, 1));
            Assert.Throws<ArgumentException>(() => attributes.GetAttribute("PID:1", 0));
            // A null id list throws ArgumentNullException, while an empty one throws
            // ArgumentException.
            Assert.Throws<ArgumentNullException>(() => attributes.GetAttributes("PID:1", null));
            Assert.Throws<ArgumentException>(() => attributes.GetAttributes("PID:1", new int[0]));
            Assert.Throws<ArgumentException>(() => attributes.VerifyAttribute("PID:1", 1, ""));
            Assert.Throws<ArgumentException>(() => attributes.PublishAttribute(1, "1234"));

            // An empty CPR and an eight-digit one both throw InvalidOperationException rather than
            // ArgumentException.
            Assert.Throws<InvalidOperationException>(() => new CprPidService().PidFromCpr(""));
            Assert.Throws<InvalidOperationException>(() => new CprPidService().PidFromCpr("01017012"));

            var match = new PidCprMatchService();
            Assert.Throws<InvalidOperationException>(() => match.MatchPidAndCpr("", StandIn.AnnaCpr));
            Assert.Throws<InvalidOperationException>(() => match.MatchPidAndCpr(StandIn.AnnaPid, null));
            // A shortened CPR with a dash is refused in the same way as a missing one.
            Assert.Throws<InvalidOperationException>(() => match.MatchPidAndCprResponse(StandIn.AnnaPid, "0101-70"));
            Assert.Throws<InvalidOperationException>(() => match.LookupCpr(null));

            var ad = new AdUserService();
            // An empty or null user name or password is refused with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => ad.ValidateCredentials("", "x"));
            Assert.Throws<InvalidOperationException>(() => ad.ValidateCredentials("anna", null));
            Assert.Throws<InvalidOperationException>(() => ad.GetUserInfo(null));
        }

        [Fact]
        public void DocumentCreateBuilderChecksItsInput()
        {
            var builder = new DocumentApiClient().CreateDocumentWithText(new byte[] { 65 });
            // A RequiredSigner with no identities cannot be added. An empty VisualIdentifier and
            // one of 51 characters both throw.
            Assert.Throws<InvalidOperationException>(() => builder.WithRequiredSigner(new RequiredSigner()));
            Assert.Throws<ArgumentException>(() => builder.VisualIdentifier(""));
            Assert.Throws<ArgumentException>(() => builder.VisualIdentifier(new string('x', 51)));
        }

        [Fact]
        public void BackendRefusalsBecomeBackendExceptions()
        {
            var unknownPerson = Assert.Throws<BackendException>(() => new PidCprMatchService().LookupCpr("9208-2002-2-000000000000"));
            // The message carries both the backend's status, NotFound, and its reason text.
            Assert.Contains("NotFound", unknownPerson.Message);
            Assert.Contains("Unknown PID", unknownPerson.Message);

            // These are the test credentials pointed at the same backend but given a fresh Guid,
            // so the backend sees a client it does not know.
            var stranger = new TordalorConfiguration(File.ReadAllText(TestIdentities.FileBeside("client-credentials.json")));
            stranger.ClientConfiguration.BackendUrl = standIn.Configuration.ClientConfiguration.BackendUrl;
            stranger.ClientConfiguration.Guid = Guid.NewGuid().ToString();
            // The services created below read the static configuration, so restoring it in finally
            // keeps the other tests in the collection on the fixture's setup even if the assert
            // fails.
            ConfigSetter.SetStatic(stranger);
            try
            {
                var refused = Assert.Throws<BackendException>(() => new CprPidService().PidFromCpr(StandIn.AnnaCpr));
                Assert.Contains("Unknown client", refused.Message);
            }
            finally
            {
                ConfigSetter.SetStatic(standIn.Configuration);
            }
        }
    }
}

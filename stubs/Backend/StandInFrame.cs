// Part of the plain stand-in for the TORDALOR backend (not the real service): it stands in for the login and signing
// frame at Initialize.aspx. No HTML and no login form: it takes the form fields that the frame's page would have,
// `parameters` (the wrapped FlowConfig that GetScript embeds), `user` (the PID of a test person) and `cancel`, and
// answers with the text the frame would post back as message.content.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using TORDALOR.Core.Api;
using TORDALOR.Core.Api.FlowError;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Frame.NemID;
using TORDALOR.Core.Api.Frame.NetsBroker;
using TORDALOR.Core.Api.Frame.Nl3;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.ExtensionMethods;
using TORDALOR.Core.Json;
using TORDALOR.Core.Transport;

namespace TORDALOR.Stubs.Backend
{
    public class StandInFrame
    {
        private readonly BackendHost host;
        private readonly ConcurrentDictionary<string, string> rememberedUsers = new ConcurrentDictionary<string, string>();

        public StandInFrame(BackendHost host)
        {
            this.host = host;
        }

        public string Answer(NameValueCollection form)
        {
            var envelope = Mapper.Instance.Deserialize<Envelope<FlowConfig>>(form["parameters"].FromBase64().AsUTF8String());
            var client = host.KnownClient(envelope.ClientIdentifier);
            var transaction = envelope.TransactionIdentifier;
            try
            {
                new SecurityHandler(host.Data.Certificate, client.Certificate).Unwrap(envelope);
            }
            catch (CryptographicException refused)
            {
                return Refuse(client, transaction, "The flow config could not be verified: " + refused.Message, null);
            }
            var config = envelope.Body;
            var made = DateTime.Parse(envelope.Timestamp, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
            if (DateTime.UtcNow - made.ToUniversalTime() > TimeSpan.FromMinutes(host.Data.FlowLifetimeMinutes))
            {
                return Refuse(client, transaction, "The flow config is older than " + host.Data.FlowLifetimeMinutes + " minutes", FlowErrorCodes.TimestampExpired);
            }

            FlowResult result;
            if (form["cancel"] != null)
            {
                result = ResultOf(config);
                result.Status = FlowStatus.UserCancel;
                result.Message = "The user cancelled";
            }
            else
            {
                var person = PersonOf(form["user"], config as NemIDFlowConfig);
                if (person == null)
                {
                    return Refuse(client, transaction, "No test person " + form["user"], null);
                }
                var documentConfig = config as DocumentFlowConfig;
                if (documentConfig != null && documentConfig.SignerIdentities.Count > 0
                    && !documentConfig.SignerIdentities.Any(identity => person.Identities().Any(own => StoredDocument.Same(own, identity))))
                {
                    return Refuse(client, transaction, person.Pid + " is not among the signers of document " + documentConfig.DocumentId, null);
                }
                result = Sign(config, person);
            }

            if (config.ResultType == FlowResultType.AuthToken && result.Status == FlowStatus.Ok)
            {
                result.TransactionIdentifier = transaction;
                return host.AuthTokens.Issue(Mapper.Instance.Serialize(result));
            }
            return host.WrapFor(client, result, transaction).Content;
        }

        private string Refuse(RegisteredClient client, string transaction, string why, string flowErrorCode)
        {
            var error = new ErrorFlowResult { Status = FlowStatus.FlowError, Message = why, FlowErrorCode = flowErrorCode };
            return host.WrapFor(client, error, transaction).Content;
        }

        private Person PersonOf(string user, NemIDFlowConfig config)
        {
            string remembered;
            if (string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(config?.RememberUserIdToken) && rememberedUsers.TryGetValue(config.RememberUserIdToken, out remembered))
            {
                user = remembered;
            }
            return host.Data.PersonByPid(user);
        }

        /// <summary>
        /// The empty result of the config's flow
        /// </summary>
        private static FlowResult ResultOf(FlowConfig config)
        {
            FlowResult result;
            if (config is Nl3FlowConfig)
            {
                result = new Nl3SignFlowResult();
            }
            else if (config is MitIDAcceptFlowConfig)
            {
                result = new MitIDFlowResult();
            }
            else
            {
                result = config is DocumentFlowConfig ? new NemIdDocumentFlowResult() : new NemIDFlowResult();
            }
            result.ClientFlow = config.ClientFlow;
            return result;
        }

        private FlowResult Sign(FlowConfig config, Person person)
        {
            var result = ResultOf(config);
            result.Status = FlowStatus.Ok;

            var documentConfig = config as DocumentFlowConfig;
            var document = documentConfig == null ? null : host.Documents.Find(documentConfig.DocumentId);
            var toBeSigned = document?.Request.ToBeSignedDocument ?? ToBeSignedOf(config);
            var oces = config as OcesFlowConfig;
            var signProperties = oces == null ? new Dictionary<string, string>() : oces.SignPropertiesAsDictionary;
            var xmlDSig = toBeSigned == null ? null : XmlSignatures.Sign(host.Data.Certificate, toBeSigned.Type.ToString(), toBeSigned.Data, signProperties);
            if (document != null)
            {
                host.Documents.RecordSignature(document.Guid, person.Identities(), xmlDSig);
            }

            var nemId = result as NemIDFlowResult;
            if (nemId != null)
            {
                nemId.AuthenticationInfo = new AuthenticationInfo
                {
                    Pid = person.Pid,
                    CommonName = person.Name,
                    Cpr = oces.RequireCpr ? person.Cpr : null,
                    LogonType = config.ClientFlow.IsNemIDKeyFile() ? LogonType.KeyFile : LogonType.Otp,
                    RememberUserIdToken = RememberUser(config as NemIDFlowConfig, person),
                    SignedXml = xmlDSig == null ? null : xmlDSig.AsUTF8String(),
                    SignProperties = xmlDSig == null ? null : oces.SignProperties
                };
            }
            var documentResult = result as NemIdDocumentFlowResult;
            if (documentResult != null)
            {
                documentResult.DocumentId = new Guid(document.Guid);
            }
            var nl3 = result as Nl3SignFlowResult;
            if (nl3 != null)
            {
                var nl3Config = (Nl3FlowConfig)config;
                nl3.Nl3Uuid = person.Uuid;
                nl3.Nl3Name = person.Name;
                nl3.Cvr = person.Cvr;
                nl3.Format = nl3Config.SignedDocumentFormat;
                nl3.DocumentName = nl3Config.DocumentTitle ?? document?.Request.Title;
                nl3.DocumentId = document == null ? Guid.Empty : new Guid(document.Guid);
            }
            var mitId = result as MitIDFlowResult;
            if (mitId != null)
            {
                var erhverv = (config as MitIDAcceptDocumentFlowConfig)?.MitIdErhvervConfig != null;
                mitId.UserInfo = new UserInfo { MitIdUuid = person.Uuid, Cvr = erhverv ? person.Cvr : null };
                mitId.DocumentId = document == null ? Guid.Empty : new Guid(document.Guid);
            }
            return result;
        }

        private static ToBeSigned ToBeSignedOf(FlowConfig config)
        {
            return (config as NemIDSignFlowConfig)?.ToBeSigned ?? (config as KeyFileSignFlowConfig)?.ToBeSigned ?? (config as Nl3SignFlowConfig)?.ToBeSigned;
        }

        /// <summary>
        /// A token naming the person, when the config carried a RememberUserIdToken (empty when it has none yet)
        /// </summary>
        private string RememberUser(NemIDFlowConfig config, Person person)
        {
            if (config?.RememberUserIdToken == null)
            {
                return null;
            }
            var token = Guid.NewGuid().ToString("N");
            rememberedUsers[token] = person.Pid;
            return token;
        }
    }
}

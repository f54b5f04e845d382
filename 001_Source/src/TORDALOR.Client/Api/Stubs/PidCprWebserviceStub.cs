/*
 * Implements PidCprWebservice over WebserviceClient. Match and Lookup each send their request
 * under the PidCprWebservice endpoint, with the method name as the final URL segment, and return
 * the body of the unwrapped response envelope.
 */
namespace TORDALOR.Client.Api.Stubs
{
    using IoC;
    using TORDALOR.Core.Api.Services.NemID;

    internal class PidCprWebserviceStub : PidCprWebservice
    {
        private readonly WebserviceClient client;

        public static PidCprWebserviceStub Default(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            return new PidCprWebserviceStub(WebserviceClient.GetDefault(tordalorClientConfigurationService));
        }

        public PidCprWebserviceStub(WebserviceClient client)
        {
            this.client = client;
        }

        public MatchPidCprResponse Match(MatchPidCprRequest request)
        {
            // The reply is deserialized directly into MatchPidCprResponse, so this type must fit
            // the backend's Match response.
            return client.Invoke<MatchPidCprRequest, MatchPidCprResponse, PidCprWebservice>(request, "Match");
        }

        public CprLookupResponse Lookup(CprLookupRequest request)
        {
            return client.Invoke<CprLookupRequest, CprLookupResponse, PidCprWebservice>(request, "Lookup");
        }
    }
}

/*
 * Serves as a factory for NemID login and signing frame builders, key-file login and signing
 * builders, and a NemID flow validator. Each getter constructs a new object from the same injected
 * HTTP context accessor and client configuration service, and nothing is cached.
 */
using Microsoft.AspNetCore.Http;
using TORDALOR.Client.Frame.NemId;
using TORDALOR.Client.Validation.NemID;


namespace TORDALOR.Client.IoC
{
    public class NemIDServiceImpl : NemIDService
    {
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        /// <summary>
        /// Both dependencies are stored without checks, so a null passed here is simply handed on
        /// to every object the getters create.
        /// </summary>
        public NemIDServiceImpl(IHttpContextAccessor httpContextAccessor, TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            this.httpContextAccessor = httpContextAccessor;
            this.tordalorClientConfigurationService = tordalorClientConfigurationService;
            
        }

        public NemIDFrameBuilder GetLoginBuilder()
        {
            return new NemIDFrameBuilder(httpContextAccessor, tordalorClientConfigurationService);
        }

        public NemIDSignFrameBuilder GetSignBuilder()
        {
            return new NemIDSignFrameBuilder(httpContextAccessor, tordalorClientConfigurationService);
        }

        public NemIDFlowValidator GetFlowValidator()
        {
            return new NemIDFlowValidator(httpContextAccessor, tordalorClientConfigurationService);
        }

        public KeyFileFrameBuilder GetKeyFileBuilder()
        {
            return new KeyFileFrameBuilder(httpContextAccessor, tordalorClientConfigurationService);
        }

        /// <summary>
        /// This returns the key-file signing builder; the NemID signing builder comes from
        /// GetSignBuilder instead.
        /// </summary>
        public KeyFileSignFrameBuilder GetFileSignBuilder()
        {
            return new KeyFileSignFrameBuilder(httpContextAccessor, tordalorClientConfigurationService);
        }
        
    }
}

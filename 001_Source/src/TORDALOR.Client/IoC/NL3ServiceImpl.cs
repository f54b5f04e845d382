/*
 * Hands out NL3 signing frame builders, each constructed from the HTTP context accessor and client
 * configuration service injected once into this service.
 */
using Microsoft.AspNetCore.Http;
using TORDALOR.Client.Frame.NL3;

namespace TORDALOR.Client.IoC
{
    public class NL3ServiceImpl : NL3Service
    {
        private readonly IHttpContextAccessor httpContextAccessor;
        private readonly TordalorClientConfigurationService tordalorClientConfigurationService;

        public NL3ServiceImpl(IHttpContextAccessor httpContextAccessor, TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            this.httpContextAccessor = httpContextAccessor;
            this.tordalorClientConfigurationService = tordalorClientConfigurationService;
        }

        /// <summary>
        /// Creates a new builder on every call and passes it the stored accessor and configuration
        /// service; no builder is cached here.
        /// </summary>
        public NL3SignFrameBuilder GetSignBuilder()
        {
            return new NL3SignFrameBuilder(httpContextAccessor, tordalorClientConfigurationService);
        }
        
    }
}

using System;
using TORDALOR.Client.Configuration;
using TORDALOR.Client.IoC;

namespace TORDALOR.Client.Setup
{
    internal class Urls
    {
        private readonly TordalorConfiguration config;

        /// <summary>
        ///     Constructor for the urls handler
        /// </summary>
        /// <param name="tordalorClientConfigurationService">A tordalor configuration service from which to retrieve the relevant urls</param>
        public Urls(TordalorClientConfigurationService tordalorClientConfigurationService)
        {
            config = tordalorClientConfigurationService.Configuration;
        }

        /// <summary>
        ///     Retrieves the URL for the Flow Frame (iframe nemid page)
        /// </summary>
        public string FrameUrl => UrlCombine(config.ClientConfiguration.BackendUrlAsUri, "Initialize.aspx");

        /// <summary>
        ///     Retrieves the Origin (Schema + Authority) for the Flow Frame (iframe nemid page)
        /// </summary>
        public string FrameOrigin
        {
            get
            {
                var uri = config.ClientConfiguration.BackendUrlAsUri;
                return $"{uri.Scheme}://{uri.Authority}";
            }
        }

        /// <summary>
        /// Plain string joining rather than relative Uri resolution, so the last path segment of
        /// the base is kept.
        /// </summary>
        private string UrlCombine(Uri uri, string pathToAppend)
        {
            var baseAddress = uri.AbsoluteUri;

            // Append trailing slash if not present.
            if (!baseAddress.EndsWith("/"))
                baseAddress += "/";

            baseAddress += pathToAppend;
            return baseAddress;
        }
    }
}

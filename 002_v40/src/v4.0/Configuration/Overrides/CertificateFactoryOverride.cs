/*
 * Hook for building an X509Certificate2 from PKCS#12 bytes and their password.
 */
using System.Security.Cryptography.X509Certificates;

namespace TORDALOR.Core.Configuration.Overrides
{
    public interface CertificateFactoryOverride
    {
        X509Certificate2 FromPkcs12(byte[] pkcs12Bytes, string password);
    }
}

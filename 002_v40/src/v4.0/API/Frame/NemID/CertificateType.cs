/*
 * Certificate types a NemID authentication can report; Poces is the zero default.
 */
namespace TORDALOR.Core.Api.Frame.NemID
{
    public enum CertificateType
    {
        Poces,
        Moces,
        Voces,
        Foces
    }
}

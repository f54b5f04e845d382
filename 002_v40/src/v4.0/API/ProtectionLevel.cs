/*
 * Protection levels named in ProtectionPolicy attributes; None is the zero default.
 */
namespace TORDALOR.Core.Api
{
    public enum ProtectionLevel
    {
        None,
        Signed,
        EncryptedAndSigned
    }
}

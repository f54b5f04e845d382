/*
 * Pairs an identity type with its value string; each static helper builds one with a fixed type,
 * so callers pick the kind of identifier by method name rather than by passing the enum.
 */
namespace TORDALOR.Core.Api.Services.Document
{
    public class SignerIdentity
    {
        public SignerIdentityType Type { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Stores type and value as given, with no checks; a null or empty value is kept as is.
        /// </summary>
        public SignerIdentity(SignerIdentityType type, string value)
        {
            Type = type;
            Value = value;
        }

        public static SignerIdentity SignerIdentifier(string signerId)
        {
            return new SignerIdentity(SignerIdentityType.SignerIdentifier, signerId);
        }

        public static SignerIdentity NemIdPid(string pid)
        {
            return new SignerIdentity(SignerIdentityType.NemIdPid, pid);
        }

        public static SignerIdentity NL3UUID(string uuid)
        {
            return new SignerIdentity(SignerIdentityType.NL3UUID, uuid);
        }

        public static SignerIdentity MitIDUUID(string uuid)
        {
            return new SignerIdentity(SignerIdentityType.MitIDUUID, uuid);
        }

        public static SignerIdentity MitIDErhvervUUID(string uuid)
        {
            return new SignerIdentity(SignerIdentityType.MitIDErhvervUUID, uuid);
        }
    }
}

using System;

namespace TORDALOR.Core.Api
{
    /// <summary>
    /// How a body is protected on the wire: in the clear, signed, or encrypted for the recipient and signed
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProtectionPolicyAttribute : Attribute
    {
        public ProtectionLevel Level { get; private set; }

        public ProtectionPolicyAttribute(ProtectionLevel level)
        {
            Level = level;
        }
    }
}

/*
 * Declares OpenID Connect grant types and token expiration modes; GrantType starts at one, so
 * default(GrantType) matches no member.
 */
using System.Xml.Serialization;
using System.Web;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
namespace TORDALOR.Core.OpenIDConnect
{
    public enum GrantType
    {
        Hybrid = 1,
        Implicit = 2,
        Code = 3
    }

    public enum TokenExpiration
    {
        Sliding = 0,
        Absolute = 1
    }
}

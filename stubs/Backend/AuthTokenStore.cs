// Part of the plain stand-in for the TORDALOR backend (not the real service): the results its frame hands out as
// "identifier.key.checksum" tokens, and GetAuthToken that gives them back.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TORDALOR.Core.Api.Services.Result;

namespace TORDALOR.Stubs.Backend
{
    public class AuthTokenStore : AuthTokenWebservice
    {
        private readonly ConcurrentDictionary<string, string> results = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Keeps a result's JSON and returns the token that names it
        /// </summary>
        public string Issue(string resultJson)
        {
            var identifier = Guid.NewGuid().ToString("N");
            var key = Hex(Guid.NewGuid().ToByteArray());
            results[identifier + "." + key] = resultJson;
            return identifier + "." + key + "." + Checksum(key);
        }

        public AuthTokenResponse GetAuthToken(AuthTokenRequest request)
        {
            var parts = (request.IdentifierAndKey ?? "").Split('.');
            string json;
            if (parts.Length != 3 || parts[2] != Checksum(parts[1]) || !results.TryGetValue(parts[0] + "." + parts[1], out json))
            {
                throw new RefusedException(404, "Unknown auth token");
            }
            return new AuthTokenResponse { AuthToken = json };
        }

        private static string Checksum(string key)
        {
            using (var sha1 = SHA1.Create())
            {
                return Hex(sha1.ComputeHash(Encoding.UTF8.GetBytes(key)));
            }
        }

        private static string Hex(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }
    }
}

/*
 * Wrap writes the body's JSON to Content, encrypts it under a fresh AES key whose RSA-OAEP
 * encryption goes to EncryptedKey when the level asks, and signs last. Unwrap runs the other way:
 * it verifies the signature over the fields as received, then decrypts, then deserializes into the
 * type BodyType names. The object overload serves envelopes from EnvelopeFactory, whose T is known
 * only at run time.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using TORDALOR.Core.Api;
using TORDALOR.Core.ExtensionMethods;
using TORDALOR.Core.Json;

namespace TORDALOR.Core.Transport
{
    /// <summary>
    /// Protects an envelope's body as its type's [ProtectionPolicy] says: None leaves it clear, Signed signs it with the
    /// sender's private key, EncryptedAndSigned encrypts it for the recipient's public key and signs. The signature covers
    /// the body as sent and the envelope's ClientIdentifier, TransactionIdentifier, Timestamp and BodyType.
    /// </summary>
    public class SecurityHandler
    {
        /// <summary>
        /// Encrypts the AES key in Wrap; Unwrap needs its private key.
        /// </summary>
        private readonly X509Certificate2 recipient;
        /// <summary>
        /// Signs in Wrap, needing its private key; verifies in Unwrap.
        /// </summary>
        private readonly X509Certificate2 sender;

        public SecurityHandler(X509Certificate2 recipient, X509Certificate2 sender)
        {
            this.recipient = recipient;
            this.sender = sender;
        }

        /// <summary>
        /// ClientIdentifier, TransactionIdentifier and Timestamp are signed too, so set them before
        /// calling; changing them afterwards fails verification.
        /// </summary>
        public void Wrap<T>(Envelope<T> envelope) where T : Body
        {
            var bodyType = envelope.Body.GetType();
            var level = LevelOf(bodyType);
            var json = Mapper.Instance.Serialize(envelope.Body);
            envelope.BodyType = bodyType.FullName;
            // Cleared so an earlier wrap's key or signature can't enter SignedBytes.
            envelope.EncryptedKey = null;
            envelope.Signature = null;
            envelope.Content = json;

            if (level == ProtectionLevel.EncryptedAndSigned)
            {
                using (var aes = Aes.Create())
                {
                    var plain = Encoding.UTF8.GetBytes(json);
                    using (var encryptor = aes.CreateEncryptor())
                    {
                        var cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                        // The IV leads; e.g. 40 bytes of JSON pad to 48 of cipher text, 64 bytes
                        // with the 16-byte IV.
                        envelope.Content = Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
                    }
                    envelope.EncryptedKey = Convert.ToBase64String(recipient.GetRSAPublicKey().Encrypt(aes.Key, RSAEncryptionPadding.OaepSHA1));
                }
            }

            // Signing after encrypting lets Unwrap check the cipher text and EncryptedKey before
            // decrypting.
            if (level != ProtectionLevel.None)
            {
                var signature = sender.GetRSAPrivateKey().SignData(SignedBytes(envelope), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                envelope.Signature = Convert.ToBase64String(signature);
            }
        }

        /// <summary>
        /// Checks and opens an envelope that <see cref="EnvelopeFactory"/> made for the body type named
        /// </summary>
        public void Unwrap(object envelope, string bodyType)
        {
            dynamic dynamicEnvelope = envelope;
            // Checked first so an envelope read as one body type can't be opened as another; the
            // dynamic call then binds to Unwrap<T> with the envelope's run-time T.
            if (dynamicEnvelope.BodyType != bodyType)
            {
                throw new CryptographicException("The envelope names the body type " + dynamicEnvelope.BodyType + ", not " + bodyType);
            }
            Unwrap(dynamicEnvelope);
        }

        /// <summary>
        /// Sets only Body; throws CryptographicException on a failed check, or ArgumentException
        /// from BodyTypeOf for an unknown name.
        /// </summary>
        public void Unwrap<T>(Envelope<T> envelope) where T : Body
        {
            // The level comes from the body type named in the envelope, never from the envelope's own fields
            var type = EnvelopeFactory.BodyTypeOf(envelope.BodyType);
            // T may be a base such as Body; the exact type still comes from BodyType.
            if (!typeof(T).IsAssignableFrom(type))
            {
                throw new CryptographicException("The body type " + envelope.BodyType + " is not a " + typeof(T).Name);
            }
            var level = LevelOf(type);

            if (level != ProtectionLevel.None)
            {
                if (string.IsNullOrEmpty(envelope.Signature)
                    || !sender.GetRSAPublicKey().VerifyData(SignedBytes(envelope), envelope.Signature.FromBase64(), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                {
                    throw new CryptographicException("The envelope's signature is missing or wrong");
                }
            }

            var json = envelope.Content;
            if (level == ProtectionLevel.EncryptedAndSigned)
            {
                // Refused, not read as plain JSON: the policy decides whether to decrypt.
                if (string.IsNullOrEmpty(envelope.EncryptedKey))
                {
                    throw new CryptographicException("The body of " + envelope.BodyType + " should be encrypted and isn't");
                }
                json = Decrypt(envelope.Content.FromBase64(), envelope.EncryptedKey.FromBase64());
            }

            // The cast holds because the named type was checked to be assignable to T.
            envelope.Body = (T)Mapper.Instance.Deserialize(json, type);
        }

        /// <summary>
        /// Reverses Wrap's layout: the AES key via recipient's private key, then BlockSize / 8 =
        /// 128 / 8 = 16 bytes of IV, then the cipher text.
        /// </summary>
        private string Decrypt(byte[] ivAndCipher, byte[] encryptedKey)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = recipient.GetRSAPrivateKey().Decrypt(encryptedKey, RSAEncryptionPadding.OaepSHA1);
                var length = aes.BlockSize / 8;
                aes.IV = ivAndCipher.Take(length).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(ivAndCipher, length, ivAndCipher.Length - length).AsUTF8String();
                }
            }
        }

        /// <summary>
        /// Also finds the attribute on a base class; with none, a type counts as
        /// EncryptedAndSigned.
        /// </summary>
        private static ProtectionLevel LevelOf(Type bodyType)
        {
            var policy = bodyType.GetCustomAttribute<ProtectionPolicyAttribute>();
            return policy == null ? ProtectionLevel.EncryptedAndSigned : policy.Level;
        }

        /// <summary>
        /// E.g. ClientIdentifier "ab", a null TransactionIdentifier and Timestamp "t" begin
        /// "2:ab;0:;1:t;"; null and empty fields sign alike.
        /// </summary>
        private static byte[] SignedBytes<T>(Envelope<T> envelope) where T : Body
        {
            var fields = new[]
            {
                envelope.ClientIdentifier, envelope.TransactionIdentifier, envelope.Timestamp, envelope.BodyType,
                envelope.EncryptedKey, envelope.Content
            };
            // Each field with its length, so that no two envelopes sign the same text
            return Encoding.UTF8.GetBytes(string.Concat(fields.Select(field => (field ?? "").Length + ":" + field + ";")));
        }
    }
}

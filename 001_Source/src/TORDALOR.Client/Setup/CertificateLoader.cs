/*
 * Loads an X509 certificate from the personal (My) store at the chosen location by the caller's
 * find type and identifier, and returns the match with the latest NotBefore. The store is opened
 * read-only and closed in the finally block, even when no match throws.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace TORDALOR.Client.Setup
{
    public class CertificateLoader
    {
        public X509Certificate2 ReadAndParseCapiCertificate(string certificateIdentifier, X509FindType findType, StoreLocation location = StoreLocation.LocalMachine)
        {
            var store = new X509Store(StoreName.My, location);

            try
            {
                // Open Store and fetch certs
                store.Open(OpenFlags.ReadOnly);

                // Find x509 based on what parameter was given.
                X509Certificate2Collection collection = store.Certificates.Find(findType, certificateIdentifier, false);

                // Find runs with validOnly false, so expired or untrusted certificates also match;
                // an empty result throws instead of returning null.
                if (collection.Count == 0)
                    throw new InvalidOperationException($"Error Loading certificate from CAPI. Did not find any certificates using {certificateIdentifier} with findtype {findType}");

                return GetNewestCert(collection);
            }
            finally
            {
                //close the store
                store.Close();
            }
        }

        private static X509Certificate2 GetNewestCert(X509Certificate2Collection collection)
        {
            X509Certificate2 newestCert = null;

            var enumerator = collection.GetEnumerator();

            while (enumerator.MoveNext())
            {
                var current = enumerator.Current;

                if (null == newestCert)
                {
                    newestCert = current;
                }
                else
                {
                    // Only a strictly later NotBefore replaces the current pick, so when start
                    // times tie, the first one enumerated is kept.
                    if (current.NotBefore.CompareTo(newestCert.NotBefore) > 0)
                    {
                        newestCert = current;
                    }
                }
            }

            return newestCert;
        }
    }
}

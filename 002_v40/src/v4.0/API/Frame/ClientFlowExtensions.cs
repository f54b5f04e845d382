/*
 * Sorts ClientFlow values into NemID, key-file, logon and signature groups with simple membership
 * tests; MitIDAccept and Invalid fall in none of the four groups.
 */
namespace TORDALOR.Core.Api.Frame
{
    public static class ClientFlowExtensions
    {
        /// <summary>
        /// LoadTest is grouped with the NemID flows here, and also counts as a logon below.
        /// </summary>
        public static bool IsNemID(this ClientFlow flowEnum)
        {
            return flowEnum == ClientFlow.NemID
                   || flowEnum == ClientFlow.NemIDSignature
                   || flowEnum == ClientFlow.LoadTest;
        }

        public static bool IsNemIDKeyFile(this ClientFlow flowEnum)
        {
            return flowEnum == ClientFlow.NemIDKeyFile
                   || flowEnum == ClientFlow.NemIDKeyFileSignature;
        }

        /// <summary>
        /// Logon flows are NemID, NemIDKeyFile and LoadTest; NemIDSignature is a NemID flow but not
        /// a logon.
        /// </summary>
        public static bool IsLogon(this ClientFlow flowEnum)
        {
            switch (flowEnum)
            {
                case ClientFlow.NemID:
                case ClientFlow.NemIDKeyFile:
                case ClientFlow.LoadTest:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// NL3Signature is a signature flow though neither IsNemID nor IsNemIDKeyFile matches it.
        /// </summary>
        public static bool IsSignature(this ClientFlow flowEnum)
        {
            return flowEnum == ClientFlow.NemIDSignature
                   || flowEnum == ClientFlow.NemIDKeyFileSignature
                   || flowEnum == ClientFlow.NL3Signature;
        }
    }
}

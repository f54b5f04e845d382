/*
 * Holds NemID client options. RememberUserId is on unless it is explicitly set to false.
 */
namespace TORDALOR.Client.Configuration
{
    public class NemIDConfiguration
    {
        public bool RememberUserId { get; set; } = true;
    }
}

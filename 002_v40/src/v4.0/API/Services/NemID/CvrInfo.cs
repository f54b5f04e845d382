/*
 * Two strings, Cvr and Company; CvrInfoResponse carries it as its payload.
 */
namespace TORDALOR.Core.Api.Services.NemID
{
    public class CvrInfo
    {
        public string Cvr { get; set; }
        public string Company { get; set; }
    }
}

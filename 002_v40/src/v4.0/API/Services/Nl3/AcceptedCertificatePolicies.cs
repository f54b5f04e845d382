/*
 * Accepted certificate policies with values 0, 1, 2 and 4; the powers of two are set without a
 * Flags attribute.
 */
using System.ComponentModel;

namespace TORDALOR.Core.Api.Services.Nl3
{
    public enum AcceptedCertificatePolicies
    {
        [Description("Unspecified")] Unspecified = 0,
        [Description("Person")] Person = 1,
        [Description("Employee")] Employee = 2,
        [Description("Organization")] Organization = 4
    }
}

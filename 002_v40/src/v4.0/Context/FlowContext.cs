/*
 * Context in which a flow runs: Default or server-side flow validation; Default is zero, so an
 * unset FlowContext means Default.
 */
using TORDALOR.Core.Api;
using TORDALOR.Core.Api.Error;
using TORDALOR.Core.Api.Frame;
using TORDALOR.Core.Api.Services.Ades;
using TORDALOR.Core.Api.Services.Result;
using TORDALOR.Core.Api.Services.Document;
using TORDALOR.Core.Api.Services.NemID;
using TORDALOR.Core.Api.Services.Nl3;
using TORDALOR.Core.Api.Services.Monitoring;
using TORDALOR.Core.Api.Services.ActiveDirectory;

using TORDALOR.Core.Api.Services.AttributeService;

namespace TORDALOR.Core.Context
{
    public enum FlowContext
    {
        Default,
        ServerFlowValidation
    }
}

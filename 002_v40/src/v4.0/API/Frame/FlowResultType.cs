/*
 * Selects how a flow returns its result: implicitly or via an auth token.
 */
namespace TORDALOR.Core.Api.Frame
{
    public enum FlowResultType
    {
        Implicit,
        AuthToken
    }
}

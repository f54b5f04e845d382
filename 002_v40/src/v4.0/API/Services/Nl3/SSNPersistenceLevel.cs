/*
 * SSN persistence scopes; Global is the zero default, used when Nl3FlowConfig leaves it unset.
 */
namespace TORDALOR.Core.Api.Services.Nl3
{
    public enum SSNPersistenceLevel
    {
        Global,
        Session
    }
}

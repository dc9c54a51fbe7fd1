/*
 * The Win32 impersonation levels that DuplicateTokenEx takes.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    internal enum SECURITY_IMPERSONATION_LEVEL
    {
        SecurityAnonymous,
        SecurityIdentification,
        SecurityImpersonation,
        SecurityDelegation
    }
}

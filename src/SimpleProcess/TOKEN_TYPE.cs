/*
 * The Win32 token types that DuplicateTokenEx takes.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    internal enum TOKEN_TYPE
    {
        TokenPrimary = 1,
        TokenImpersonation
    }
}

/*
 * Stand-in for the add-in host's impersonation helper, which cannot be had here: there is no other
 * user to act as on this machine, so it impersonates nobody.
 */
namespace Evritra.VantageService.Utilities.Impersonate
{
    using System;

    public class ImpersonateHelper : IDisposable
    {
        public void Dispose()
        {
        }
    }
}

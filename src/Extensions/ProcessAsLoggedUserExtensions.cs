/*
 * Refuses to start a program unless it carries a valid Authenticode signature of Evritra: the
 * signer certificate read from StartInfo.FileName must verify as a chain and name Evritra as its
 * organization. Anything else, a missing or unsigned file included, is logged as critical and
 * rejected with a SecurityException.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Extensions
{
    using System;
    using System.Linq;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;
    using Evritra.Vantage.HardwareScanLegacy.SimpleProcess;
    using Evritra.VantageService.Utilities.LogUtil;

    internal static class ProcessAsLoggedUserExtensions
    {
        public static void CheckEvritraSignature(this ProcessAsLoggedUser process)
        {
            bool signedByEvritra;

            try
            {
                var certificate = new X509Certificate2(X509Certificate.CreateFromSignedFile(process.StartInfo.FileName));
                signedByEvritra = certificate.Verify() && certificate.Subject.Split(',').Any(part => part.Trim() == "O=Evritra");
            }
            catch (Exception e)
            {
                Logger.Log(Logger.Level.Error, $"[CheckEvritraSignature] Couldn't read the signature: {e.Message}");
                signedByEvritra = false;
            }

            if (!signedByEvritra)
            {
                Logger.Log(Logger.Level.Critical, $"[CheckEvritraSignature] Not signed by Evritra: {process.StartInfo.FileName}");
                throw new SecurityException("Not signed by Evritra: " + process.StartInfo.FileName);
            }
        }
    }
}

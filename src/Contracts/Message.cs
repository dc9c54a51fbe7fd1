/*
 * A message that a module shows before a scan starts.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Contracts
{
    public class Message
    {
    }
}

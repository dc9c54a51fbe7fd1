/*
 * The base class of the add-in's contracts; the add-in's version is read from the assembly that
 * holds it.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Modules
{
    public abstract class BaseContract
    {
    }
}

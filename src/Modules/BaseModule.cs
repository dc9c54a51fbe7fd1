/*
 * The base that every module derives from to describe its device to the scan framework: its
 * translation keys, module id, contract name, key and pre-scan messages.
 */
namespace Evritra.Vantage.HardwareScanLegacy.Modules
{
    using System.Collections.Generic;
    using Evritra.Vantage.HardwareScanLegacy.Contracts;

    public abstract class BaseModule
    {
        public abstract string ExtendedDescription { get; }

        public abstract string QuickDescription { get; }

        public abstract string ModuleName { get; }

        public abstract string ModuleId { get; }

        public abstract string ContractName { get; }

        public abstract string Key { get; }

        public abstract List<Message> PreScanMessages { get; }
    }
}

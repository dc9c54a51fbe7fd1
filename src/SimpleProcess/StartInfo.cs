/*
 * Holds the executable path, the argument text and a hide-window flag for ProcessAsLoggedUser. The
 * constructors chain, so every one of them leaves CreateNoWindow false.
 */
namespace Evritra.Vantage.HardwareScanLegacy.SimpleProcess
{
    internal class StartInfo
    {
        public string FileName { get; set; }

        public bool CreateNoWindow { get; set; }

        public string Arguments { get; set; }

        public StartInfo()
        {
            this.CreateNoWindow = false;
        }

        public StartInfo(string fileName)
            : this()
        {
            this.FileName = fileName;
        }

        public StartInfo(string fileName, string arguments)
            : this(fileName)
        {
            this.Arguments = arguments;
        }
    }
}

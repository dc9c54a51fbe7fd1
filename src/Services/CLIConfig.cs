namespace Evritra.Vantage.HardwareScanLegacy.Services
{
    using System.Text;

    public class CLIConfig
    {
        public bool ShouldStoreScanResultsInWMI { get; set; }

        public string GenerateProcessArguments()
        {
            var argumentsBuilder = new StringBuilder();

            if (this.ShouldStoreScanResultsInWMI)
            {
                argumentsBuilder.Append(" -W");
            }

            return argumentsBuilder.ToString();
        }
    }
}

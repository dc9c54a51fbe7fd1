/*
 * Stand-in for the add-in host's machine-wide settings store, which cannot be had here: each
 * setting is kept in a file of its own under the common application data folder, so that a value
 * outlives the process.
 */
namespace Evritra.VantageService.Utilities.Addin
{
    using System;
    using System.IO;

    public class AddinSetting
    {
        private static readonly string SettingsPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Evritra",
            "Vantage",
            "AddinSettings");

        public static AddinSetting LocalMachine { get; } = new AddinSetting();

        public string Read(string name)
        {
            var file = Path.Combine(SettingsPath, name);
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        public void Write(string name, string value)
        {
            Directory.CreateDirectory(SettingsPath);
            File.WriteAllText(Path.Combine(SettingsPath, name), value);
        }
    }
}

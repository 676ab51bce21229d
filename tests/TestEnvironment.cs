using System;
using System.IO;
using Ralvobex.ContentSharing.Localization;
using Sylelor.ContentSharing.Common;

namespace Ralvobex.Tests
{
    /// <summary>
    /// The settings are a process-wide singleton: every test reaches them through this one file,
    /// which starts out damaged so that the first load falls back to the defaults.
    /// </summary>
    static class TestEnvironment
    {
        public static readonly string SettingsPath = Path.Combine(Path.GetTempPath(), "ralvobex-settings-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            File.WriteAllText(SettingsPath, "not a settings blob");
        }

        public static ZaprSettings Settings()
        {
            local.init(null);
            return ZaprSettings.Instance(SettingsPath);
        }
    }
}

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

        /// <summary>
        /// The user's application-data folder (where Zapr.dat and the database copy go) is a
        /// fresh folder of this run, not the real one; a second domain of the run shares it, since
        /// the variable that names it belongs to the process.
        /// </summary>
        public static readonly string AppData = (string)AppDomain.CurrentDomain.GetData("AppData") ?? Path.Combine(Path.GetTempPath(), "ralvobex-appdata-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            Directory.CreateDirectory(AppData);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", AppData);
            File.WriteAllText(SettingsPath, "not a settings blob");
        }

        public static Ralvobex.ContentSharing.XmlDB.ZaprXmlDB XmlDB()
        {
            return Ralvobex.ContentSharing.XmlDB.ZaprXmlDB.GetInstance();
        }

        public static ZaprSettings Settings()
        {
            local.init(null);
            return ZaprSettings.Instance(SettingsPath);
        }

        /// <summary>
        /// Runs a probe in an AppDomain of its own that shares this run's application-data
        /// folder: the main window unloads the plug-ins and stops the web server when it closes,
        /// as the program ends, and that must not reach the other tests.
        /// </summary>
        public static string[] InOwnDomain<TProbe>(string name, Func<TProbe, string[]> run) where TProbe : MarshalByRefObject
        {
            AppDomain domain = AppDomain.CreateDomain(name, null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData("AppData", AppData);
            try
            {
                return run((TProbe)domain.CreateInstanceAndUnwrap(typeof(TProbe).Assembly.FullName, typeof(TProbe).FullName));
            }
            finally
            {
                // A thread of the window's that sits in a blocking call would hold the unload.
                System.Threading.Thread unload = new System.Threading.Thread(() => AppDomain.Unload(domain)) { IsBackground = true };
                unload.Start();
                unload.Join(20000);
            }
        }

        static Sylelor.ContentSharing.Shell.AppShell shell;

        /// <summary>
        /// The program's AppShell on a fresh copy of the sylelor.dat that the build ships.
        /// </summary>
        public static Sylelor.ContentSharing.Shell.AppShell Shell()
        {
            if (shell == null)
            {
                string db = Path.Combine(Path.GetTempPath(), "ralvobex-db-" + Guid.NewGuid().ToString("N") + ".dat");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sylelor.dat"), db);
                Settings().LocalDBPath = db;
                shell = Sylelor.ContentSharing.Shell.AppShell.GetAppShellInstance();
            }
            return shell;
        }
    }
}

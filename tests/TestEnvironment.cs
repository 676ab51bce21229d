using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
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

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11.so.6")] static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, bool down, UIntPtr delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool down, UIntPtr delay);

        // The display's own mouse and keyboard (XTest): the pointer goes to a screen point, then
        // input runs on the display; the program sees it when its messages are pumped.
        static void Input(Point at, Action<IntPtr> input)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            XTestFakeMotionEvent(display, -1, at.X, at.Y, UIntPtr.Zero);
            input(display);
            XCloseDisplay(display);
        }

        /// <summary>Presses or releases Ctrl with the pointer at a screen point, until the program sees it.</summary>
        public static void Ctrl(bool down, Point at)
        {
            Input(at, display => XTestFakeKeyEvent(display, XKeysymToKeycode(display, (IntPtr)0xffe3), down, UIntPtr.Zero));
            for (int i = 0; i < 100 && (Control.ModifierKeys == Keys.Control) != down; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Clicks the left button at the middle of a control, as the user's mouse does.</summary>
        public static void ClickAt(Control control)
        {
            Input(control.PointToScreen(new Point(control.Width / 2, control.Height / 2)), display =>
            {
                XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
                XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
            });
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
            catch
            {
                // A probe that threw skipped its Shut: the program's windows are shut here, in
                // the domain, as a thread of theirs may wait on them and keep the run alive.
                domain.DoCallBack(ShutOpenWindows);
                throw;
            }
            finally
            {
                // A thread of the window's that sits in a blocking call would hold the unload.
                System.Threading.Thread unload = new System.Threading.Thread(() => AppDomain.Unload(domain)) { IsBackground = true };
                unload.Start();
                unload.Join(20000);
            }
        }

        static void ShutOpenWindows()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToArray()) Shut(form);
        }

        /// <summary>
        /// Ends the program as Exit does; a window that the close left undisposed is disposed, as
        /// its finalizers would otherwise run when the domain unloads.
        /// </summary>
        public static void Shut(Form form)
        {
            if (form is EvteNix.MDI) ((EvteNix.MDI)form).ShutdownZapr();
            Application.DoEvents();
            if (!form.IsDisposed) form.Dispose();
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

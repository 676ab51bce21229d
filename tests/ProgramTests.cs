/*
 * Drives the program's entry point by reflection, and opens the main window in a separate
 * application domain. RunMain swaps the process-wide web proxy and starts a WinForms timer. Every
 * 200 ms the timer records the visible label text of any ErrorMessageForm or Compulsory dialog and
 * closes it, so no user has to dismiss them. It then invokes the non-public Program.Main and
 * expects exit code 0. The update tests send Main's version check either to a port with nothing
 * listening or to a RemoteServices.exe process started under mono with an altered data.xml, while
 * FreePort and Answers supply and probe local TCP ports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvteNix;
using MelroRen.ErrorMessage;
using Ralvobex.ContentSharing.Localization;
using SolveRen.Global;
using Xunit;

namespace Ralvobex.Tests
{
    /// <summary>
    /// The program's start: Program.Main's update check against the stand-in, and the main
    /// window as Program creates it (under Xvfb).
    /// </summary>
    public class ProgramTests
    {
        // Runs Program.Main with the web proxy given, closing each dialog it shows; returns the
        // dialogs with the texts of their labels.
        static List<KeyValuePair<Type, string>> RunMain(IWebProxy proxy)
        {
            TestEnvironment.Shell();
            List<KeyValuePair<Type, string>> shown = new List<KeyValuePair<Type, string>>();
            // A Forms timer ticks through the UI thread's message loop, so it fires while Main's
            // dialogs pump messages and closes them on the thread that owns them.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate
            {
                // ToArray copies the list of open forms first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!(form is ErrorMessageForm || form is Compulsory)) continue;
                    // Only visible labels are joined, one per line, and the asserts compare that
                    // text with localized strings.
                    shown.Add(new KeyValuePair<Type, string>(form.GetType(), string.Join("\n", form.Controls.OfType<Label>().Where(l => l.Visible).Select(l => l.Text))));
                    form.Close();
                }
            };
            IWebProxy saved = WebRequest.DefaultWebProxy;
            WebRequest.DefaultWebProxy = proxy;
            closer.Start();
            try
            {
                // Program is found by name in the assembly that holds MDI, and Main is a static
                // non-public method, so it is reached through reflection.
                MethodInfo main = typeof(MDI).Assembly.GetType("EvteNix.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                // Main gets an empty argument array, and both update tests expect it to return 0,
                // the error path included.
                Assert.Equal(0, (int)main.Invoke(null, new object[] { new string[0] }));
            }
            finally
            {
                // Disposing the timer before the proxy is restored stops it from closing forms
                // that later tests open.
                closer.Dispose();
                WebRequest.DefaultWebProxy = saved;
            }
            return shown;
        }

        [Fact]
        public void WithoutAnAnswerFromTheUpdateServiceTheProgramSaysSoAndEnds()
        {
            // Nothing listens on a port just freed.
            var shown = RunMain(new WebProxy("http://127.0.0.1:" + FreePort()));
            // Single demands exactly one dialog: the error form, showing the Update_Error4 text
            // from the localization table.
            Assert.Equal(typeof(ErrorMessageForm), shown.Single().Key);
            Assert.Equal(local.getString("Form", "Update_Error4"), shown.Single().Value);
        }

        [Fact]
        public void ANewerVersionRunsTheUpdateSqlAndShowsCompulsory()
        {
            string data = Path.Combine(Path.GetTempPath(), "ralvobex-update-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(data, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"))
                .Replace("<update version=\"1.0.0.0\"", "<update version=\"9.0.0.0\"")
                .Replace("sql=\"\"", "sql=\"INSERT OR REPLACE INTO Properties (Name, Value) VALUES ('UpdateCheck', 'applied');\""));
            // The two free ports go to RemoteServices.exe after the data file: the first is the
            // one the proxy below targets, and the second is passed on as relay.
            int port = FreePort(), relay = FreePort();
            Process standIn = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" {1} \"{2}\" {3}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RemoteServices.exe"), port, data, relay)) { UseShellExecute = false });
            try
            {
                // This polls up to 100 times at 100 ms, about ten seconds, until the process
                // accepts TCP connections. If it never does, the run goes ahead and the asserts
                // fail.
                for (int i = 0; i < 100 && !Answers(port); i++) Thread.Sleep(100);
                var shown = RunMain(new WebProxy("http://127.0.0.1:" + port));
                Assert.Equal(typeof(Compulsory), shown.Single().Key);
                Assert.Contains("9.0.0.0", shown.Single().Value);
                // The property written by the altered update SQL shows that Main ran that SQL
                // against the shell's database.
                Assert.Equal("applied", TestEnvironment.Shell().GetPropertyValue("UpdateCheck"));
            }
            finally
            {
                // Killing the process in finally ends it even when an assert fails.
                standIn.Kill();
            }
        }

        [Fact]
        public void TheMainWindowOpensWithItsMenusLoginPanelAndTreeAndExitClosesIt()
        {
            // Localization is set up here as well because the expected menu text is read in this
            // domain, while the probe sets up its own in the other domain.
            local.init(null);
            // InOwnDomain runs the probe in a new application domain, so the window and static
            // state stay out of the other tests. Only the returned string array crosses back.
            string[] seen = TestEnvironment.InOwnDomain<MainWindowProbe>("main window", probe => probe.OpenAndExit());
            Assert.Equal(new[] { "visible", local.getString("Form", "Main_Menu_File"), "menus 4", "login panel", "user name box", "no user part",
                "New Share disabled", "tree", Enums.LoginPanelStatus.LoginPanel.ToString(), "launch form closed", "closed" }, seen);
        }

        /// <summary>
        /// Derives from MarshalByRefObject so that calls reach the instance living in the other
        /// domain; it returns plain strings, which marshal back by value.
        /// </summary>
        public class MainWindowProbe : MarshalByRefObject
        {
            // Creates the window as Program does, shows it, and tells what it shows, then exits.
            public string[] OpenAndExit()
            {
                TestEnvironment.Shell();
                local.init(null);
                MDI form = new MDI();
                form.Show();
                // The two DoEvents passes let the messages posted while the window was shown be
                // handled before its state is read.
                Application.DoEvents();
                Application.DoEvents();
                MenuStrip menu = form.Controls.OfType<MenuStrip>().Single();
                List<string> seen = new List<string>
                {
                    form.Visible ? "visible" : "hidden",
                    menu.Items[0].Text,
                    "menus " + menu.Items.Count,
                    form.pnlLogin.Visible ? "login panel" : "no login panel",
                    form.pnlLogin.TextBoxUserName.Visible ? "user name box" : "no user name box",
                    form.pnlLogin.PanelUser.Visible ? "user part" : "no user part",
                    form.tsmniFile_NewShare.Enabled ? "New Share enabled" : "New Share disabled",
                    form.pnlLogin.DalveNiaView != null ? "tree" : "no tree",
                    form.LoginStatus.ToString(),
                    Application.OpenForms.Cast<Form>().Any(f => f is ZaprLaunchForm) ? "launch form open" : "launch form closed"
                };
                // After the window is shut down, one more DoEvents lets the close be processed,
                // and the window is then expected to be disposed.
                form.ShutdownZapr();
                Application.DoEvents();
                seen.Add(form.IsDisposed ? "closed" : "open");
                return seen.ToArray();
            }
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused port, which is read back from the endpoint.
        /// The listener is then stopped so the caller can bind that port.
        /// </summary>
        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The connection succeeds only when something is listening; a refused connection raises
        /// SocketException, which counts as not answering yet.
        /// </summary>
        static bool Answers(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}

/*
 * Runs the TimeLabs program's start path and its main window inside the test process, then
 * inspects the forms that are open. The program's entry point is called by reflection with
 * "-start", or MainWindow is built directly. TakeAutoClosingMessage polls Application.OpenForms
 * while pumping messages until a MessageBoxAutoClosing has a handle. It then checks the box's
 * title, collects its label text and closes it on the box's own thread. Each test steers which
 * message appears by unsetting POS_SHM_FILE, setting test registry values or rewriting the host
 * file. Each refused start then asserts that no MainWindow is left open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using ObriRa.DALNOLOR.Simpati.Lib.Config.Cryptography;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using ObriRa.DALNOLOR.Simpati.TimeLabs;
using Security.Tests.Shm;
using Xunit;

namespace Security.Tests.TimeLabs
{
    /// <summary>
    /// Program.Main with -start, and MainWindow built behind the licence check, on a host file
    /// (two chambers unless a test rewrites or unsets it).
    /// </summary>
    public class StartTests : HostFileTest
    {
        /// <summary>
        /// Expected texts come from the program's own resource set, so the assertions compare
        /// against the same localized strings the program shows.
        /// </summary>
        private static readonly ResourceManager Strings = new ResourceManager(
            "ObriRa.DALNOLOR.Simpati.TimeLabs.Properties.Resources", typeof(MainWindow).Assembly);

        private static void Main(params string[] args)
        {
            // The args array is wrapped in an object[] so it arrives as Main's single string[]
            // parameter; passed bare, its strings would be spread out as separate arguments.
            typeof(MainWindow).Assembly.EntryPoint.Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Waits (pumping this thread's messages) for the auto-closing box shown on its own thread,
        /// returns its message and closes it.
        /// </summary>
        private static string TakeAutoClosingMessage()
        {
            // One stopwatch covers both waits, so the 5000 ms and 10000 ms limits are counted from
            // the same start.
            var watch = Stopwatch.StartNew();
            MessageBoxAutoClosing box = null;
            while (box == null || !box.IsHandleCreated)
            {
                Assert.True(watch.ElapsedMilliseconds < 5000, "no self-closing message box");
                Application.DoEvents();
                Thread.Sleep(20);
                // ToArray takes a snapshot of OpenForms before filtering, because the box's thread
                // adds to the collection while this loop reads it.
                box = Application.OpenForms.Cast<Form>().ToArray().OfType<MessageBoxAutoClosing>().FirstOrDefault();
            }
            Assert.Equal(Strings.GetString("resApplicationTitel"), box.Text);
            // The message is all Label texts in the box's controls joined in control order with no
            // separator.
            var message = string.Join("", box.Controls.OfType<Label>().Select(l => l.Text));
            // Close is marshalled with Invoke because the form belongs to the thread that showed
            // it.
            box.Invoke((Action)box.Close);
            // The box leaves OpenForms only when its own thread disposes it.
            while (Application.OpenForms.Cast<Form>().ToArray().Contains(box))
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "the message box stays open");
                Thread.Sleep(20);
            }
            return message;
        }

        [Fact]
        public void StartWithoutHostSaysSoAndOpensNoWindow()
        {
            // With POS_SHM_FILE unset, -start has no host to attach to and must report
            // resSimpatiNotRunning.
            Environment.SetEnvironmentVariable("POS_SHM_FILE", null);
            Main("-start");
            Assert.Equal(Strings.GetString("resSimpatiNotRunning"), TakeAutoClosingMessage());
            Assert.Empty(Application.OpenForms.OfType<MainWindow>());
        }

        [Fact]
        public void StartOnHostWithoutLicenceShowsTheLicenceMessageAndNoWindow()
        {
            // A serial number with empty registration options makes the TimeLabs add-on check
            // fail.
            TestRegistry.Set("SerialNumber", "12345");
            TestRegistry.Set("RegistrationCodeOptions", "");
            try
            {
                string expected;
                // The expected text is the message IsAddOnValid itself returns, so the test
                // compares against the program's own wording for this case.
                Assert.False(RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out expected));
                Main("-start");
                Assert.Equal(expected, TakeAutoClosingMessage());
                Assert.Empty(Application.OpenForms.OfType<MainWindow>());
            }
            finally
            {
                // Both values are reset to null in finally, so later tests never see this serial
                // number.
                TestRegistry.Set("SerialNumber", null);
                TestRegistry.Set("RegistrationCodeOptions", null);
            }
        }

        [Fact]
        public void WindowShowsOneCameraPanelPerChamber()
        {
            using (var window = new MainWindow(false))
            {
                window.Show();
                // DoEvents lets the shown window finish layout before the panel bounds are read.
                Application.DoEvents();
                var panels = window.Controls.Find("Source", true);
                Assert.Equal(2, panels.Length);
                Assert.All(panels, panel => Assert.True(panel is Source && panel.Visible));
                // The two panels' screen rectangles must not overlap.
                Assert.False(panels[0].RectangleToScreen(panels[0].ClientRectangle)
                    .IntersectsWith(panels[1].RectangleToScreen(panels[1].ClientRectangle)));
            }
        }

        [Fact]
        public void WindowWithoutChamberTellsNoCameraIsConfigured()
        {
            // The host file now lists no chambers, so the window finds no camera to show.
            File.WriteAllText(HostFile, "Chambers=\nNumChambers=0\n");
            using (var window = new MainWindow(true))
            {
                window.Show();
                Assert.Equal(Strings.GetString("resNoConfiguredCamerasFound"), TakeAutoClosingMessage());
                Assert.Empty(window.Controls.Find("Source", true));
            }
        }

        [Fact]
        public void AutoClosingBoxClosesByItself()
        {
            var watch = Stopwatch.StartNew();
            // The box is shown on its own thread with a 300 ms timeout; Join(5000) returning true
            // proves it closed without help, and at least 300 ms elapsed proves it did not close
            // early.
            var thread = new Thread(() => MessageBoxAutoClosing.Show("T", "M", MessageBoxIcon.Information, 300));
            thread.Start();
            Assert.True(thread.Join(5000));
            Assert.InRange(watch.ElapsedMilliseconds, 300, 5000);
        }
    }
}

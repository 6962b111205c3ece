/*
 * Starts the application by reading the -lang: and -start switches, setting the thread cultures,
 * then checking the installation usage value and whether the TimeLabs add-on is valid before
 * running a hidden main window. Every failure path shows an error and then calls Application.Exit.
 * With -start, messages go through ShowMessage, which closes them automatically. Without it, a
 * blocking MessageBox is used.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ObriRa.Pos.Shm.Wrapper;
using ObriRa.DALNOLOR.Simpati.Lib.Config.Cryptography;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using ObriRa.DALNOLOR.Simpati.TimeLabs.Properties;

namespace ObriRa.DALNOLOR.Simpati.TimeLabs
{
    /// <summary>
    ///     Startpunkt der Anwendung.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Created once in Main; only its GetAnlagenNutzung result is used here.
        /// </summary>
        private static Installation _installation;


        /// <summary>
        /// Display time handed to MessageBoxAutoClosing.Show for every message raised through
        /// ShowMessage.
        /// </summary>
        private const int MessageboxShowTime = 10000;

        /// <summary>
        ///     Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            var runIsFromSimpati = false;
            var langArgumentFound = false;
            if (args.Length != 0)
            {
                foreach (var argument in args)
                {
                    if (argument.Contains("-lang:"))
                    {
                        // Replace strips the switch and keeps the rest as the culture name; for
                        // example "-lang:de-DE" gives "de-DE".
                        var cultureString = argument.Replace("-lang:", "").Trim();
                        if (cultureString != "")
                        {
                            try
                            {
                                var culture = new System.Globalization.CultureInfo(cultureString);
                                Thread.CurrentThread.CurrentUICulture = culture;
                                // A neutral culture such as "de" sets only the UI language,
                                // because neutral cultures cannot be used for formatting; "de-DE"
                                // sets both.
                                if (!culture.IsNeutralCulture) Thread.CurrentThread.CurrentCulture = culture;
                            }
                            catch (System.Globalization.CultureNotFoundException)
                            {
                                // An unknown language keeps the default one.
                            }
                        }

                        // Set even for an empty or unknown value, so any -lang: argument
                        // suppresses the fallback below.
                        langArgumentFound = true;
                    }

                    if (argument == "-start") runIsFromSimpati = true;
                }
            }

            // Without -lang:, the UI language follows the thread's formatting culture.
            if (!langArgumentFound)
                Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentCulture;

            _installation = new Installation();
            // An empty usage value is reported as the not-running error and ends the start.
            if (_installation.GetAnlagenNutzung().Equals(""))
            {
                if (runIsFromSimpati)
                    ShowMessage(Resources.resApplicationTitel, Resources.resSimpatiNotRunning, MessageBoxIcon.Error);
                else
                    MessageBox.Show(Resources.resSimpatiNotRunning, Resources.resApplicationTitel,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
            else
            {
                try
                {
                    string errmsg;
                    if (RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out errmsg))
                    {
                        // A valid add-on can still return a message; it is shown as information
                        // before the window opens.
                        if (errmsg != string.Empty)
                            if (runIsFromSimpati)
                                ShowMessage(Resources.resApplicationTitel, errmsg, MessageBoxIcon.Information);
                            else
                                MessageBox.Show(errmsg, Resources.resApplicationTitel,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Application.EnableVisualStyles();
                        Application.SetCompatibleTextRenderingDefault(false);
                        
                        // The main window starts invisible and is told whether -start was passed.
                        Application.Run(new MainWindow(runIsFromSimpati) { Visible = false });
                    }
                    else
                    {
                        // With -start but an empty errmsg, the blocking MessageBox branch runs and
                        // shows an empty text.
                        if (runIsFromSimpati && errmsg != string.Empty)
                            ShowMessage(Resources.resApplicationTitel, errmsg, MessageBoxIcon.Error);
                        else
                            MessageBox.Show(errmsg, Resources.resApplicationTitel, MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        Application.Exit();
                    }
                }
                catch (Exception ex)
                {
                    if (runIsFromSimpati)
                        ShowMessage(Resources.resApplicationTitel, ex.Message, MessageBoxIcon.Error);
                    else
                        MessageBox.Show(ex.Message, Resources.resApplicationTitel, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    Application.Exit();
                }
            }
        }

        internal static void ShowMessage(string titel, string message, MessageBoxIcon icon)
        {
            // A new thread keeps Main from blocking. Threads are foreground by default, so the
            // process stays alive until the box closes, even after Application.Exit.
            new Thread
            (
                () =>
                {
                    MessageBoxAutoClosing.Show(titel, message, icon, MessageboxShowTime);
                }
            ).Start();
        }
    }
}

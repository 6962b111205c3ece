using System;
using System.IO;
using System.Collections;
using System.DirectoryServices.AccountManagement;
using System.ComponentModel;
using System.Configuration.Install;

namespace SystemConfig
{
    /// <summary>
    /// This class implements the "Installer"- interface for installation procedures. Mainly the techniques 
    /// also offers dotnetfx for the installation for your own use, the interface "Installer" became overloaded. 
    /// In this class an after the installation of SimpatiWeb to be observed course must be stored in which 
    /// all procedures are protocolized logs.
    /// </summary>
    [RunInstaller(true)]
    public class MyInstaller : System.Configuration.Install.Installer
    {
        /// <summary>
        /// A member variable of the type SystemConfig because this class also the methods needed for the 
        /// setting of the settings.
        /// </summary>
        private SystemConfig system;

        /// <summary>
        /// The path for the Install-Protocol.
        /// </summary>
        private static string installProtocol;

        /// <summary>
        /// Begins string in the protocols fro Commit-Phase.
        /// </summary>
        private const string com = "COMMIT: ";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public MyInstaller()
        {
            InitializeComponent();
            system = new SystemConfig();
            // The field is static but reset by every constructor; Uninstall deletes the file found
            // at this same path.
            installProtocol = system.Temp + "\\InstallProtocol.txt";
        }

        #region Install

        /// <summary>
        /// Nothing is done here, so all configuration happens in Commit and runs only once the
        /// whole installation has succeeded.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            //Do nothing at the moment.
            base.Install(stateSaver);
        }

        #endregion Install

        #region Commit

        public override void Commit(IDictionary savedState)
        {
            // The base commit runs first, so saved state is handled even if creating the protocol
            // fails below.
            base.Commit(savedState);

            ////////// CREATION OF AN PROTOCOL FILE. /////////////
            try
            {
                // if file existing, remove old reference and create a new file.
                if (File.Exists(installProtocol))
                {
                    // Each commit starts a fresh protocol, so no entries from an earlier run
                    // remain.
                    File.Delete(installProtocol);
                }
                using (StreamWriter sw = File.CreateText(installProtocol))
                {
                    sw.WriteLine("Intallation protocol of SimpatiWeb");
                    sw.WriteLine("----------------------------------");
                    sw.Write("Date: ");
                    sw.WriteLine(DateTime.Now);
                }
            }
            catch (Exception ex)
            {
                // Only this failure aborts the commit; every later step logs its error and the
                // next step still runs.
                throw new InstallException("The Protocol file couldn't be created." + ex.Message);
            }

            ////////// REGISTRATION OF FRAMEWORK 2.0 /////////////
            try
            {
                // register framework 2.0
                system.RegASPOnIIS();

                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Framework 2.0 would successful registered on IIS");
                }
            }
            catch (Exception ex)
            {
                // If the protocol cannot be appended here, that exception leaves Commit and the
                // remaining steps are skipped.
                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Framework 2.0 couldn't be registered. ");
                    sw.WriteLine("Exception: " + ex.Message);
                }
                // Only this failure is also written to the console.
                Console.WriteLine("COMMIT: Framework 2.0 couldn't be registered. ");
            }

            ////////// EXPANDING THE PATH VARIABLE FOR SIMPATIWEB /////////////
            try
            {
                // expands the path variable
                system.SetSimPathVariable();

                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Path would be successful expanded with the Path to S!MPATI system directory.");
                }
            }
            catch (Exception ex)
            {
                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Path couldn't be expanded.");
                    sw.WriteLine("Exception: " + ex.Message);
                }
            }

            ////////// SETTING OF REGISTRY RIGHTS /////////////
            try
            {
                // This runs whether or not the path step succeeded, so the protocol can show any
                // mix of results.
                system.SetRegistryRights();

                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Registry rights for ASP-User(NETWORK) successful changed.");
                }
            }
            catch (Exception ex)
            {
                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Registry rights couldn't be changed.");
                    sw.WriteLine("Exception: " + ex.Message);
                }
            }

            ////////// SETTING OF PERMISIONS FOR DIRECTORIES /////////////
            try
            {
                // This is the last step, so its entry ends the protocol.
                system.SetACLBat();

                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Rights for special directories successful changed.");
                }
            }
            catch (Exception ex)
            {
                using (StreamWriter sw = File.AppendText(installProtocol))
                {
                    sw.WriteLine("COMMIT: Rights for special directories couldn't be changed.");
                    sw.WriteLine("Exception: " + ex.Message);
                }
            }
        }
        #endregion Commit
        #region Rollback

        /// <summary>
        /// Install changes nothing, so this class has nothing of its own to roll back.
        /// </summary>
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }
        #endregion Rollback

        #region Uninstall

        public override void Uninstall(IDictionary savedState)
        {
            // Missing protocol files are skipped, so uninstalling works even if Commit never ran.
            base.Uninstall(savedState);

            //delete the install protocol file
            if (File.Exists(installProtocol))
            {
                File.Delete(installProtocol);
            }

            // The ACL protocol sits in the same temp folder as the install protocol.
            string aclProtocol = system.Temp + "\\ProtocolACL.txt";

            //delete the ACL protocol file
            if (File.Exists(aclProtocol))
            {
                File.Delete(aclProtocol);
            }

        }

        /// <summary>
        /// Releases the managed resources used by the <see cref="T:System.Configuration.Install.Installer"></see>.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it can be null here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Uninstall

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}

/*
 * Prepares a Windows machine for an application whose install directory is the default value of a
 * registry key under HKLM\SOFTWARE. The steps it offers extend PATH, grant registry and
 * file-system rights, create or delete a local user through batch files, run ASP.NET tools,
 * taskkill and a helper program, edit SIMPATI.STR, move and restore desktop shortcuts, and write a
 * service config file. Most public methods do one step and look up the install directory again
 * through GetSimpatiDirectory. External programs start through ExecuteBat or one of the Execute*
 * methods, which wait for the child to exit and return its exit code. All methods share the writer
 * log and the fields set when the object is created; some rethrow failures, while others only log
 * them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.AccessControl;
using System.DirectoryServices.AccountManagement;
using Microsoft.Win32;

namespace SystemConfig
{
    public class SystemConfig
    {
        string windowsVersion = Environment.OSVersion.VersionString;
        char dirSeparator = Path.DirectorySeparatorChar;
        char altDirSeparator = Path.AltDirectorySeparatorChar;
        char pathSeparator = Path.PathSeparator;
        char volumeSeparator = Path.VolumeSeparatorChar;

        string pathVarName = "PATH";
        string simpatiKeyName = "simpati";

        /// <summary>
        /// Keeps what comes before the first colon of the system directory and adds the colon back,
        /// e.g. "C:\WINDOWS\system32" gives "C:". AddSimpatiUser, AddSimUser and SetACLDotNet use
        /// it as the default drive.
        /// </summary>
        string sysVolume = Environment.SystemDirectory.Remove(Environment.SystemDirectory.IndexOf(':')) + ":";
        string culture = System.Globalization.CultureInfo.CurrentCulture.Name;

        /// <summary>
        /// GetASPUser turns this SID into an account name, and SetRegistryRights, SetACLBat and
        /// SetACLDotNet grant rights to that account.
        /// </summary>
        SecurityIdentifier networkServiceSID =
                            new SecurityIdentifier("S-1-5-20");

        /// <summary>
        /// A single log object that is shared by every method writing progress or error lines, so
        /// all their messages end up in one protocol.
        /// </summary>
        ProtocolWriter writer = new ProtocolWriter();

        /// <summary>
        /// ExecuteBat resolves these batch names against the working directory it is given, and it
        /// compares against CREATE_USER to keep that file's arguments out of the log.
        /// </summary>
        private const string CREATE_USER = "Create_User.bat";
        private const string DELETE_USER = "Delete_User.bat";
        private const string SET_ACL = "Set_ACL.bat";
        private const string SET_ACL2 = "Set_ACL2.bat";
        private const string SET_PWNOCHG = "PasswordNoChg.bat";

        private const string SIM_USER = "SimpatiUser";
        private const string SIM_PASS = "CHANGE_ME_PASSWORD";

        public String SysVolume
        {
            get { return sysVolume; }
        }

        public String Temp
        {
            // Reads the machine-level temp variable and turns backslashes into forward slashes. If
            // the variable is missing, GetVariable returns null and the Replace call throws.
            get { return GetVariable("temp", EnvironmentVariableTarget.Machine).Replace(dirSeparator, altDirSeparator); }
        }

        /// <summary>
        /// Adds expPath to a machine-wide environment variable unless it is already one of its entries.
        /// Each call adds at most one entry.
        /// </summary>
        private void ExpandEnvVar(string varName, string expPath)
        {
            string ptVarValue = "";

            try
            {
                ptVarValue = GetVariable(varName, EnvironmentVariableTarget.Machine);
            }
            catch
            {
                throw new Exception("The environment variable couldn't be read.");
            }

            // expPath counts as present only as a whole entry of the variable.
            if (Array.IndexOf(ptVarValue.Split(pathSeparator), expPath) < 0)
            {
                // A separator is always put in front of the new entry, so "A;B" plus "C" gives
                // "A;B;C", and an empty variable gives ";C".
                ptVarValue = ptVarValue + pathSeparator.ToString() + expPath;
                try
                {
                    Environment.SetEnvironmentVariable(varName, ptVarValue, EnvironmentVariableTarget.Machine);
                }
                catch
                {
                    throw new Exception("The variable couldn't be exanded.");
                }
            }
        }

        /// <summary>
        /// Two cases are kept apart here: a failed lookup becomes "Unknown S!MPATI Directory", and
        /// a key without a default value ("No Value") becomes "not installed". Only after both
        /// checks does it add the install directory's system folder to PATH, e.g. "D:\App" adds
        /// "D:\App\system".
        /// </summary>
        public void SetSimPathVariable()
        {
            string simPath = "";

            try
            {
                simPath = GetSimpatiDirectory();
            }
            catch
            {
                throw new Exception("Unknown S!MPATI Directory");
            }

            if (simPath == "No Value")
            {
                throw new Exception("S!MPATI is not installed.");
            }

            try
            {
                ExpandEnvVar(pathVarName, simPath + dirSeparator + "system");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the default value of HKLM\SOFTWARE\&lt;simpatiKeyName&gt;, or "No Value" when
        /// the key has no default value. A missing key makes OpenSubKey return null, and the
        /// chained call then throws a NullReferenceException, which none of these catch clauses
        /// handle, so it reaches the caller.
        /// </summary>
        private string GetSimpatiDirectory()
        {
            try
            {
                return Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey(simpatiKeyName).GetValue("", "No Value").ToString();
            }
            catch (ObjectDisposedException e)
            {
                throw e;
            }
            catch (System.Security.SecurityException e)
            {
                throw e;
            }
            catch (IOException e)
            {
                throw e;
            }
            catch (UnauthorizedAccessException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the ProfilesDirectory value, or "No Value" if it is absent. AddSimpatiUser and
        /// AddSimUser take the drive from this result and pass the full value on to
        /// Create_User.bat.
        /// </summary>
        public string GetProfileDirectory()
        {
            try
            {
                return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList").GetValue("ProfilesDirectory", "No Value").ToString();
            }
            catch (ObjectDisposedException e)
            {
                throw e;
            }
            catch (System.Security.SecurityException e)
            {
                throw e;
            }
            catch (IOException e)
            {
                throw e;
            }
            catch (UnauthorizedAccessException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The account name is wrapped in double quotes so that it stays one argument on a batch
        /// command line. AddRegistrySecurity and SetACLDotNet strip those quotes off again before
        /// they build access rules.
        /// </summary>
        public string GetASPUser()
        {
            NTAccount account = null;
            try
            {
                account = (NTAccount)networkServiceSID.Translate(typeof(NTAccount));
            }
            catch (Exception e)
            {
                throw e;
            }
            return ("\"" + account + "\"");
        }

        public string GetWWWRoot()
        {
            try
            {
                return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\INetStp").GetValue("PathWWWRoot", "No Value").ToString();
            }
            catch (ObjectDisposedException e)
            {
                throw e;
            }
            catch (System.Security.SecurityException e)
            {
                throw e;
            }
            catch (IOException e)
            {
                throw e;
            }
            catch (UnauthorizedAccessException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// No directory is given for the tool, so the normal process search has to find it. The
        /// caller gets the tool's exit code, and only a failure to start is turned into an
        /// exception.
        /// </summary>
        public int ExecuteAspSetReg(string setRegArgs)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "aspnet_setreg.exe";
            startInfo.Arguments = setRegArgs;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.ErrorDialog = true;
            Process process = new Process();
            process.StartInfo = startInfo;

            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                throw new Exception("Error during the aspnet_setreg.exe starting " + e.Message);
            }

            // Standard output is read to its end, so a child that writes a lot of output cannot
            // block; then this spins until the child process ends, without yielding.
            process.StandardOutput.ReadToEnd();
            do
            { }
            while (!process.HasExited);
            {
                return process.ExitCode;
            }
        }

        public int ExecuteAspRegIIS(string regIISArgs)
        {
            string windir = Environment.GetEnvironmentVariable("windir");
            ProcessStartInfo startInfo = new ProcessStartInfo();
            // The tool's path is built from the windir variable and one fixed framework folder; a
            // different framework layout means this path must be changed.
            startInfo.FileName = windir + "\\" + "Microsoft.NET" + "\\" + "Framework" + "\\" + "v2.0.50727" + "\\" + "aspnet_regiis.exe";
            startInfo.Arguments = regIISArgs;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            Process process = new Process();
            process.StartInfo = startInfo;
            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                throw new Exception("Error during the aspnet_regiis.exe starting. " + e.Message);
            }

            process.StandardOutput.ReadToEnd();
            do
            { }
            while (!process.HasExited);
            {
                return process.ExitCode;
            }
        }

        public int ExecuteTaskKill(string task)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "taskkill.exe";
            // /F forces the kill, /IM matches on image name, and /T also ends child processes. The
            // task string is inserted without quoting, so it has to be a single token.
            startInfo.Arguments = "/F /IM " + task + " /T";
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.ErrorDialog = true;
            Process process = new Process();
            process.StartInfo = startInfo;

            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                throw new Exception("Error during the process killing. " + e.Message);
            }

            process.StandardOutput.ReadToEnd();
            do
            { }
            while (!process.HasExited);
            {
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Kills a worker process only when the SOFTWARE\SimpatiWeb key exists. Which image is
        /// killed depends on the CurrentVersion string read from the registry.
        /// </summary>
        public void KillIISWorker()
        {
            try
            {
                RegistryKey osVersionKey = Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey(@"Microsoft\Windows NT\CurrentVersion");

                string osVersion = osVersionKey.GetValue("CurrentVersion", "No Value").ToString();

                RegistryKey simpatiWebKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\SimpatiWeb");
                // CurrentVersion "5.2" or "6.0" selects w3wp.exe and "5.1" selects aspnet_wp.exe.
                // Any other value, including "No Value", kills nothing, and no error is raised.
                if (osVersion == "5.2" || osVersion == "6.0")
                {
                    if (simpatiWebKey != null)
                    {
                        if (ExecuteTaskKill("w3wp.exe") != 0)
                        {
                            throw new Exception("w3wp.exe couldn't be kill.");
                        }
                    }
                }
                else if (osVersion == "5.1")
                {
                    if (simpatiWebKey != null)
                    {
                        if (ExecuteTaskKill("aspnet_wp.exe") != 0)
                        {
                            throw new Exception("aspnet_wp.exe couldn't be kill.");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Runs aspnet_setreg with a fixed registry key, user and password. A nonzero exit code
        /// counts as failure and is thrown to the caller.
        /// </summary>
        public void SetRegistryEntry()
        {
            string setRegArgs = "-k:Software\\SimpatiWeb\\identity -u:SimpatiUser -p:CHANGE_ME_PASSWORD";
            try
            {
                if (ExecuteAspSetReg(setRegArgs) != 0)
                {
                    throw new Exception("Error during the execution of aspnet_setreg.exe");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs aspnet_regiis with "-i". As with the other wrappers, any nonzero exit code becomes
        /// an exception.
        /// </summary>
        public void RegASPOnIIS()
        {
            string regIISArgs = "-i";

            try
            {
                if (ExecuteAspRegIIS(regIISArgs) != 0)
                {
                    throw new Exception("Error during the execution of aspnet_regiis.exe");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Starts the helper program with no arguments and throws if it returns a nonzero exit
        /// code.
        /// </summary>
        public void DoCreateProgInfo()
        {
            string progInfoArgs = "";
            try
            {
                if (CreateProgInfo(progInfoArgs) != 0)
                {
                    throw new Exception("Error during the execution of CreateProginfoDatas.exe");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Grants full control on HKLM\SOFTWARE\simpati\privateKey to the account from GetASPUser.
        /// Because the rule is container-inherited, subkeys get the rule too.
        /// </summary>
        public void SetRegistryRights()
        {
            try
            {
                AddRegistrySecurity(Registry.LocalMachine, @"SOFTWARE\simpati\privateKey", GetASPUser(), RegistryRights.FullControl, AccessControlType.Allow);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Runs two batch files in order from the current directory. If Set_ACL.bat fails,
        /// Set_ACL2.bat is not run, because the exception leaves the method first.
        /// </summary>
        public void SetACLBat()
        {
            // The paths are quoted, so a Simpati directory or TEMP path with spaces stays one batch
            // argument.
            string aclParams = GetASPUser() + " \"" + GetSimpatiDirectory() + "\" \"" + Temp + @"/ProtocolACL.txt"" ";
            Console.WriteLine(aclParams);
            try
            {
                if (ExecuteBat(Directory.GetCurrentDirectory(), SET_ACL, aclParams) != 0)
                {
                    throw new Exception("Error during the execution of Set_ACL.bat");
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            // Set_ACL2.bat gets its arguments in a different order than Set_ACL.bat: the quoted
            // Images\temp folder under the web root, the quoted account, the literal "c", and then
            // the log path.
            aclParams = "\"" + GetWWWRoot() + "\\SimpatiWeb\\Images\\temp\"" + " " + GetASPUser() + " c \"" + Temp + @"/ProtocolACL.txt""";
            Console.WriteLine(aclParams);
            try
            {
                if (ExecuteBat(Directory.GetCurrentDirectory(), SET_ACL2, aclParams) != 0)
                {
                    throw new Exception("Error during the execution of Set_ACL2.bat");
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Calls Set_ACL.bat with the literal "Simpati" where SetACLBat passes the account, and
        /// with the daily SystemConfig_yyyy_MM_dd.log as the log file, plus the web root. A failure
        /// is only written to the log.
        /// </summary>
        public void WritingRightsSimpatiAndSimpatiWeb()
        {
            writer.WriteMessage("\r\n============== WritingRightsSimpatiAndSimpatiWeb =============================");
            string aclParams = "Simpati \"" + GetSimpatiDirectory() + "\" \"" + Temp + "/SystemConfig_" + String.Format("{0:yyyy_MM_dd}", DateTime.Now) + ".log\" \"" + GetWWWRoot() + "\"";
            try
            {
                string batPath = Directory.GetCurrentDirectory();

                if (ExecuteBat(batPath, SET_ACL, aclParams) != 0)
                {
                    throw new Exception("Error during the execution of Set_ACL.bat");
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage(e.Message);
            }
        }

        /// <summary>
        /// Grants Write to the unquoted account on the Temporary ASP.Net Files folder, which sits
        /// under a fixed framework path on the system volume.
        /// </summary>
        public void SetACLDotNet()
        {
            try
            {
                AddDirectorySecurity(sysVolume + @"\WINDOWS\Microsoft.Net\Framework\v2.0.50727\Temporary ASP.Net Files", GetASPUser().Trim('"'), FileSystemRights.Write, AccessControlType.Allow);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public string GetSIDName(string pSid)
        {
            SecurityIdentifier sid = new SecurityIdentifier(pSid);
            NTAccount account = (NTAccount)sid.Translate(typeof(NTAccount));
            return account.Value;
        }

        public string GetSIDNameWithoutDomain(string pSid)
        {
            SecurityIdentifier sid = new SecurityIdentifier(pSid);

            NTAccount account = (NTAccount)sid.Translate(typeof(NTAccount));

            string[] name = account.Value.Split('\\');
            if (name.Length > 1)
                return name[1];

            return account.Value;
        }

        /// <summary>
        /// Looks up the SAM account name among the machine's local accounts. It returns 1 if the
        /// account is found and 0 if not; a lookup error is logged and then rethrown.
        /// </summary>
        public int UserExists(string userName)
        {
            writer.WriteMessage("\r\n============================ Search User ==============================");
            writer.WriteMessage("\r\nUser name: " + userName);
            UserPrincipal userPrinc = null;

            try
            {
                using (PrincipalContext context = new PrincipalContext(ContextType.Machine))
                {
                    userPrinc = UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName, userName);
                    writer.WriteMessage("\r\nUser exists: " + (userPrinc != null).ToString());

                    return userPrinc != null ? 1 : 0;
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("\r\nError by FindByIdentity: " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Returns 0 on success and -1 otherwise. A nonzero exit code from ExecuteBat (including
        /// its -1 and -2), or any exception, gives -1.
        /// </summary>
        public int SetSimpatiUserSettings()
        {
            try
            {
                writer.WriteMessage("\r\n============== SetSimpatiUserSettings =============================\r\n");
                string protocolParam = Temp + "/SystemConfig_" + String.Format("{0:yyyy_MM_dd}", DateTime.Now) + ".log";

                // "./" resolves against the current directory of this process at the moment of the
                // call.
                if (ExecuteBat("./", SET_PWNOCHG, protocolParam) != 0)
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        public void AddSimpatiUser()
        {
            string listParams;
            string drive = sysVolume;

            // Contains is a case-sensitive substring test. If the profile path does not contain
            // the system volume, the drive is taken from the profile path up to its colon, e.g.
            // sysVolume "C:" with "D:\Users" gives "D:". A value with no colon, such as "No
            // Value", makes Remove throw.
            if (!GetProfileDirectory().Contains(drive))
            {
                drive = GetProfileDirectory().Remove(GetProfileDirectory().IndexOf(":")) + ":";
            }

            // The batch arguments are, in order: user, password, drive, protocol file and the
            // quoted profile directory. The protocol path is not quoted, so it must not contain
            // spaces.
            listParams = "SimpatiUser CHANGE_ME_PASSWORD " + drive + " " + Temp + @"/ProtocolUser.txt" + " \"" + GetProfileDirectory() + "\"";

            try
            {

                if (ExecuteBat(Directory.GetCurrentDirectory(), CREATE_USER, listParams) != 0)
                {
                    throw new Exception("Error during the execution of Create_User.bat");
                }
            }
            catch (Exception e)
            {
                // Every failure is rethrown as a plain Exception that carries only the message.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Does the same as AddSimpatiUser, but the caller supplies the user name and password and
        /// the daily log file is used. Failures are logged and not rethrown.
        /// </summary>
        public void AddSimUser(string userName, string passWord)
        {
            string listParams;
            string drive = sysVolume;

            writer.WriteMessage("\r\n============================ AddSimUser ================================");

            if (!GetProfileDirectory().Contains(drive))
            {
                drive = GetProfileDirectory().Remove(GetProfileDirectory().IndexOf(":")) + ":";
            }

            listParams = userName + " " +
                         passWord + " " +
                         drive + " " +
                         Temp + @"/SystemConfig_" + String.Format("{0:yyyy_MM_dd}", DateTime.Now) + ".log \"" + GetProfileDirectory() + "\"";

            // The password is masked in the log only where it appears between spaces, e.g. "u pw
            // C:" becomes "u **** C:". ExecuteBat also hides all Create_User.bat arguments.
            writer.WriteMessage(listParams.Replace(" " + passWord + " ", " **** "));

            try
            {
                string batPath = Directory.GetCurrentDirectory();

                if (ExecuteBat(batPath, CREATE_USER, listParams) != 0)
                {
                    throw new Exception("Error during the execution of Create_User.bat");
                }

                writer.WriteMessage("Simpati-User successfully created.");
            }
            catch (Exception e)
            {
                writer.WriteMessage("AddSimUser: " + e.Message);
            }
        }

        /// <summary>
        /// Passes the literal "Simpati" as the only argument to Delete_User.bat. A failure is
        /// logged and not rethrown.
        /// </summary>
        public void DeleteSimpatiUser()
        {
            writer.WriteMessage("\r\n============================ DeleteSimpatiUser ==============================");
            string listParams= "Simpati";
            try
            {
                if (ExecuteBat(Directory.GetCurrentDirectory(), DELETE_USER, listParams) != 0)
                {
                    throw new Exception("Error during the execution of Delete_User.bat");
                }

                writer.WriteMessage("Simpati-User successfully deleted.");
            }
            catch (Exception e)
            {
                writer.WriteMessage("DeleteSimpatiUser: " + e.Message);
            }
        }

        /// <summary>
        /// Rewrites SIMPATI.STR through the temporary copy SIMPATI_.STR. The using blocks close
        /// both streams before the delete and move, so that neither file is still open when the
        /// move happens.
        /// </summary>
        public void PutEndLineIntoSimpatiSTR()
        {
            string str1Path = GetSimpatiDirectory() + Path.DirectorySeparatorChar + "System" + Path.DirectorySeparatorChar + "SIMPATI.STR";
            string str2Path = GetSimpatiDirectory() + Path.DirectorySeparatorChar + "System" + Path.DirectorySeparatorChar + "SIMPATI_.STR";

            try
            {
                if (File.Exists(str1Path))
                {
                    FileStream streamSrc = new FileStream(str1Path, FileMode.Open, FileAccess.Read);

                    using (StreamReader reSrc = new StreamReader(streamSrc))
                    {
                        FileStream streamDest = new FileStream(str2Path, FileMode.Create, FileAccess.Write);
                        using (StreamWriter wdDst = new StreamWriter(streamDest))
                        {
                            while (!reSrc.EndOfStream)
                            {
                                string line = reSrc.ReadLine();
                                if (!line.Contains("98:01:SimLiveGraph::"))
                                {

                                    wdDst.WriteLine(line);
                                    wdDst.Flush();
                                }
                                else
                                {
                                    // The marker is 20 characters long, so inserting at index 20
                                    // starts a new line right after the marker when the line
                                    // begins with it. Since the line contains the marker it has at
                                    // least 20 characters, and a line that is just the marker gets
                                    // an empty line after it.
                                    wdDst.WriteLine(line.Insert(20, "\r\n"));
                                    wdDst.Flush();
                                }
                            }
                        }
                    }
                }
                // This runs even when SIMPATI.STR is missing. The move then fails unless a
                // SIMPATI_.STR already exists, and the catch below logs the failure. After a
                // successful move the last Delete finds nothing to remove.
                File.Delete(str1Path);
                File.Move(str2Path, str1Path);
                File.Delete(str2Path);
            }
            catch (Exception e)
            {
                writer.WriteMessage("PutEndLineIntoSimpatiSTR: " + e.Message);
            }
        }

        /// <summary>
        /// Every line that contains lineToReplace is written as two lines. An empty lineToReplace
        /// matches every line, so each line gets an empty line in front of it.
        /// </summary>
        public void PutEndLineIntoSimpatiSTR2(string lineToReplace)
        {
            writer.WriteMessage("\r\n========================= PutEndLineIntoSimpatiSTR2 ===========================");
            string str1Path = GetSimpatiDirectory() + Path.DirectorySeparatorChar + "System" + Path.DirectorySeparatorChar + "SIMPATI.STR";
            string str2Path = GetSimpatiDirectory() + Path.DirectorySeparatorChar + "System" + Path.DirectorySeparatorChar + "SIMPATI_.STR";

            if (File.Exists(str1Path))
            {
                try
                {
                    FileStream streamSrc = new FileStream(str1Path, FileMode.Open, FileAccess.Read);

                    using (StreamReader reSrc = new StreamReader(streamSrc))
                    {
                        FileStream streamDest = new FileStream(str2Path, FileMode.Create, FileAccess.Write);
                        using (StreamWriter wdDst = new StreamWriter(streamDest))
                        {
                            while (!reSrc.EndOfStream)
                            {
                                string line = reSrc.ReadLine();
                                if (!line.Contains(lineToReplace))
                                {

                                    wdDst.WriteLine(line);
                                    wdDst.Flush();
                                }
                                else
                                {
                                    wdDst.WriteLine(lineToReplace);
                                    // Takes off as many leading characters as lineToReplace has,
                                    // e.g. lineToReplace "AB:" and line "AB:xy" give "AB:" and
                                    // then "xy". This gives the rest of the line when the line
                                    // starts with lineToReplace.
                                    wdDst.WriteLine(line.Substring(lineToReplace.Length));
                                    wdDst.Flush();
                                }
                            }
                        }
                    }
                    File.Delete(str1Path);
                    File.Move(str2Path, str1Path);

                    File.Delete(str2Path);
                    writer.WriteMessage(str1Path + " successfully changed. New line after " + lineToReplace);
                }
                catch (Exception e)
                {
                    writer.WriteMessage("PutEndLineIntoSimpatiSTR2: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Copies recursively, subdirectories first and then files, overwriting files that exist.
        /// If the source is missing it does nothing. An exception is logged and ends work at that
        /// level, but each recursive call catches its own errors.
        /// </summary>
        public void CopyDirectory(string sourceDirectory, string destDirectory)
        {
            DirectoryInfo sourceDirInfo = new DirectoryInfo(sourceDirectory);
            try
            {
                if (Directory.Exists(sourceDirectory))
                {
                    if (!Directory.Exists(destDirectory))
                    {
                        Directory.CreateDirectory(destDirectory);
                    }

                    foreach (DirectoryInfo dir in sourceDirInfo.GetDirectories())
                    {
                        //Zweig wird durch den Pfad in die Tiefe gefolgt

                        CopyDirectory(dir.FullName, destDirectory + "\\" + dir.Name);
                    }
                    //Kopieren der einzelnen Dateien im aktuellen Pfad
                    foreach (FileInfo file in sourceDirInfo.GetFiles())
                    {
                        FileInfo destFile = new FileInfo(destDirectory + "\\" + file.Name);
                        // A read-only target would make the overwrite fail, so the read-only flag
                        // is cleared before copying.
                        if (destFile.Exists && destFile.Attributes.HasFlag(FileAttributes.ReadOnly))
                        {
                            destFile.Attributes = destFile.Attributes & ~FileAttributes.ReadOnly;
                        }

                        file.CopyTo(destDirectory + "\\" + file.Name, true);
                    }
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("CopyDirectory: " + e.Message);
            }
        }

        /// <summary>
        /// Deletes the whole tree recursively; a missing directory or a failure is only logged.
        /// </summary>
        public void DeleteDirectory(string fullPath)
        {
            DirectoryInfo sourceDirInfo = new DirectoryInfo(fullPath);
            writer.WriteMessage("\r\n========================= DeleteDirectory ======================");
            writer.WriteMessage("Directory: " + fullPath);
            try
            {
                if (Directory.Exists(fullPath))
                {
                    Directory.Delete(fullPath, true);
                }
                else
                {
                    writer.WriteMessage("Dirextory doesn't exist!");
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("Exception: " + e.Message);
            }
        }

        public void CopySysFile()
        {
            writer.WriteMessage("\r\n========================= CopySysFile ===========================");

            string sourcePath = GetSimpatiDirectory() + Path.DirectorySeparatorChar + "System" + Path.DirectorySeparatorChar + "Simpati.sys";
            // This lookup is outside the try, so a missing W3SVC\Parameters key throws to the
            // caller. A missing InstallPath value gives "No Value", which fails the directory
            // check below.
            string destPath = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\W3SVC\Parameters").GetValue("InstallPath", "No Value").ToString();

            writer.WriteMessage("Source: " + sourcePath);
            writer.WriteMessage("Destination: " + destPath);

            if (Directory.Exists(destPath) && File.Exists(sourcePath))
            {
                try
                {
                    destPath = destPath + Path.DirectorySeparatorChar + "simpati.sys";
                    File.Copy(sourcePath, destPath, true);

                    writer.WriteMessage("Copying was successfull.");
                }
                catch (Exception e)
                {
                    writer.WriteMessage("CopySysFile Error: " + e.Message);
                }
            }
            else
            {
                // When the destination is missing, only that is logged and the source is not
                // checked.
                if (!Directory.Exists(destPath))
                {
                    writer.WriteMessage("Destination doesn't exist! " + destPath);
                    return;
                }

                if (!File.Exists(sourcePath))
                {
                    writer.WriteMessage("Source doesn't exist! " + sourcePath);
                }
            }
        }

        /// <summary>
        /// Runs CreateProginfoDatas.exe from the System folder of the install directory and returns
        /// its exit code. Only a failure to start is turned into an exception.
        /// </summary>
        public int CreateProgInfo(string args)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = GetSimpatiDirectory() + "\\System\\CreateProginfoDatas.exe";
            startInfo.Arguments = args;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = true;
            Process process = new Process();
            process.StartInfo = startInfo;
            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                throw new Exception("Error during the CreateProginfoDatas.exe starting. " + e.Message);
            }
            process.StandardOutput.ReadToEnd();
            do
            { }
            while (!process.HasExited);
            {
                return process.ExitCode;
            }
        }

        /// <summary>
        /// The Process target uses the one-argument overload, and every other target is passed on.
        /// An unset variable gives null.
        /// </summary>
        public string GetVariable(string name, EnvironmentVariableTarget tgt)
        {
            string value = "";
            if (tgt == EnvironmentVariableTarget.Process)
            {
                value = Environment.GetEnvironmentVariable(name);
            }
            else
            {
                value = Environment.GetEnvironmentVariable(name, tgt);
            }
            return value;
        }

        /// <summary>
        /// Returns -1 if batPath does not exist, -2 if cmd cannot start, and otherwise the exit
        /// code of cmd. Output is not redirected, so no pipe needs draining while the loop waits.
        /// </summary>
        public int ExecuteBat(string batPath, string batFile, string batArguments)
        {
            string loggedArguments = batFile == CREATE_USER ? "(hidden)" : batArguments;
            writer.WriteMessage("BAT Path: " + batPath + "\r\nBAT File: " + batFile + "\r\nBAT Args: " + loggedArguments);
            if (!Directory.Exists(batPath))
            {
                writer.WriteMessage("BAT path doesn't exist! " + batPath);
                return -1;
            }
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.WorkingDirectory = batPath;
            startInfo.FileName = "cmd";
            // The batch name follows "/c" with no space, e.g. "/cSet_ACL.bat args". The batch file
            // is resolved in WorkingDirectory, which is batPath.
            startInfo.Arguments = "/c" + batFile + " " + batArguments;
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardOutput = false;
            startInfo.ErrorDialog = true;
            Process process = new Process();
            process.StartInfo = startInfo;
            try
            {
                process.Start();
            }
            catch (Exception e)
            {
                writer.WriteMessage("Error during the process starting " + e.Message);
                return -2;
            }

            do
            { }
            while (!process.HasExited);
            {
                writer.WriteMessage("CMD process exit code: " + process.ExitCode);
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Adds one rule to the key's existing rules, leaving the rest in place. Quotes are trimmed
        /// from both ends of the account, so "\"X\\Y\"" becomes X\Y. ContainerInherit passes the
        /// rule on to subkeys.
        /// </summary>
        private void AddRegistrySecurity(RegistryKey baseKey, string keyName, string account,
                RegistryRights rights, AccessControlType controlType)
        {
            //Zuerst wird der Zugriff mit der Berechtigung "ChangePermissions" angefordert.
            try
            {
                // The key is opened with ReadPermissions and ChangePermissions, to read and replace
                // its access rules. A missing key yields null and throws on the next line.
                RegistryKey rKey = baseKey.OpenSubKey(keyName,
                    RegistryKeyPermissionCheck.ReadWriteSubTree,
                    RegistryRights.ReadPermissions | RegistryRights.ChangePermissions);


                //Dann werden die vorhandenen Zugriffsberechtigungen geladen.
                RegistrySecurity regSec = rKey.GetAccessControl();
                //Danach werden Sie mit dem benötigten Zugriff erweitert.

                RegistryAccessRule accRule = new RegistryAccessRule(account.TrimStart("\"".ToCharArray()).TrimEnd("\"".ToCharArray()),
                    rights, InheritanceFlags.ContainerInherit, PropagationFlags.None, controlType);

                regSec.AddAccessRule(accRule);
                //Zum Abschluss werden die veränderten Zugriffsberechtigungen auf den Schlüssel angewandt.

                rKey.SetAccessControl(regSec);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reads only the access rules, adds one rule with no inheritance, and writes the rules
        /// back.
        /// </summary>
        public void AddFileSecurity(string fileName, string account,
            FileSystemRights rights, AccessControlType controlType)
        {
            FileSecurity fSecurity = File.GetAccessControl(fileName, AccessControlSections.Access);
            fSecurity.AddAccessRule(new
        FileSystemAccessRule(account, rights,
            InheritanceFlags.None, PropagationFlags.None, controlType));
            File.SetAccessControl(fileName, fSecurity);
        }

        /// <summary>
        /// Removes the given rights from that account's rules of the given type, then writes the
        /// rules back.
        /// </summary>
        public void RemoveFileSecurity(string fileName, string account,
            FileSystemRights rights, AccessControlType controlType)
        {
            FileSecurity fSecurity = File.GetAccessControl(fileName);
            fSecurity.RemoveAccessRule(new
        FileSystemAccessRule(account, rights, controlType));
            File.SetAccessControl(fileName, fSecurity);
        }

        /// <summary>
        /// ContainerInherit without ObjectInherit means subdirectories inherit the rule but files
        /// inside the directory do not.
        /// </summary>
        public void AddDirectorySecurity(string FileName, string Account,
            FileSystemRights Rights, AccessControlType ControlType)
        {
            DirectoryInfo dInfo = new DirectoryInfo(FileName);

            DirectorySecurity dSecurity = dInfo.GetAccessControl(AccessControlSections.All);

            dSecurity.AddAccessRule(new FileSystemAccessRule(Account, Rights,
                InheritanceFlags.ContainerInherit, PropagationFlags.None,
                ControlType));

            dInfo.SetAccessControl(dSecurity);
        }

        /// <summary>
        /// The counterpart of AddDirectorySecurity: removes the given rights for that account and
        /// type.
        /// </summary>
        public void RemoveDirectorySecurity(string FileName, string Account,
            FileSystemRights Rights, AccessControlType ControlType)
        {
            DirectoryInfo dInfo = new DirectoryInfo(FileName);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            dSecurity.RemoveAccessRule(
            new FileSystemAccessRule(Account, Rights, ControlType));
            dInfo.SetAccessControl(dSecurity);
        }

        /// <summary>
        /// A return value of 0 counts as success, and any other value is logged as the error code.
        /// </summary>
        public void GrantLogonAsServiceRight(string username)
        {
            writer.WriteMessage("\r\n========================= GrantLogonAsServiceRight ===========================");
            writer.WriteMessage("User name: " + username);
            long rv = LogonDemo.LsaUtility.SetRight(username, "SeServiceLogonRight");
            if (rv == 0)
                writer.WriteMessage("Privilege added");
            else
                writer.WriteMessage("Privilege not added: +winErrorCode: " + rv);
        }

        public void WriteIDIntoReg(string regKey)
        {
            writer.WriteMessage("\r\n========================= WriteIDIntoReg ===========================");
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(regKey, RegistryKeyPermissionCheck.ReadWriteSubTree,
                    RegistryRights.QueryValues | RegistryRights.SetValue | RegistryRights.CreateSubKey | RegistryRights.EnumerateSubKeys | RegistryRights.Notify | RegistryRights.ReadPermissions);
                // If the key cannot be opened it is created, so the ID is always written
                // somewhere. A value that already exists is overwritten with a new ID.
                if (key == null)
                    key = Registry.LocalMachine.CreateSubKey(regKey);

                String idString = GenerateIDString();
                key.SetValue("ID", idString, RegistryValueKind.String);
                writer.WriteMessage("Reg-Key: " + key);
                writer.WriteMessage("ID-Value: " + idString);

                if (key != null)
                {
                    key.Close();
                    key.Dispose();
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("Error during writing of registarion key: " + regKey + " :" + e.Message);
            }
        }

        /// <summary>
        /// Builds a 14-character ID. It is a 2-character prefix from st followed by 12 characters
        /// that mix the day, month and year digits of the current date with the four characters of
        /// one lp entry.
        /// </summary>
        private String GenerateIDString()
        {
            String[] st = new String[5] { "c9", "f3", "4a", "18", "e4" };
            String[] lp = new String[5] { "13f4", "8a91", "310c", "cd27", "a11d" };

            DateTime dt = DateTime.Now;

            String day = String.Format("{0:dd}", dt);
            String month = String.Format("{0:MM}", dt);
            String year = String.Format("{0:yyyy}", dt);

            Random myRand = new Random();

            // Next() is never negative, so both indexes fall in 0..4. A new Random is made on each
            // call.
            int first = myRand.Next() % 5;
            int sec = myRand.Next() % 5;
            // The order after the prefix is: day0, lp0, month0, day1, lp1, year0, lp2, year1,
            // year3, lp3, year2, month1. Changing this order changes every ID that is generated
            // afterwards.
            String idString = st[first] +
                              day[0].ToString() + lp[sec][0].ToString() +
                              month[0].ToString() + day[1].ToString() +
                              lp[sec][1].ToString() + year[0].ToString() +
                              lp[sec][2].ToString() + year[1].ToString() +
                              year[3].ToString() + lp[sec][3].ToString() +
                              year[2].ToString() + month[1].ToString();
            return idString;
        }

        /// <summary>
        /// Moves Simpati.lnk from the common desktop into DeskTopShortCuts under the install
        /// directory, creating that folder first if needed. Any failure is logged.
        /// </summary>
        public void MoveSimpatiShortCut()
        {
            try
            {
                writer.WriteMessage("\r\n============== MoveSimpatiShortCut =============================\r\n");
                string simpatiDir = GetSimpatiDirectory();
                string pathSource;
                if (!Directory.Exists(simpatiDir + Path.DirectorySeparatorChar + "DeskTopShortCuts"))
                {
                    writer.WriteMessage("Create " + GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts directory\r\n");
                    Directory.CreateDirectory(GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts");
                }
                pathSource = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + Path.DirectorySeparatorChar + "Simpati.lnk";
                if (File.Exists(pathSource))
                {
                    // A stored copy is deleted first, because File.Move throws when the target
                    // file already exists.
                    if (File.Exists(GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + "Simpati.lnk"))
                    {
                        writer.WriteMessage("Delete old Shortcut in " + GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts\r\n");
                        File.Delete(GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + "Simpati.lnk");
                    }
                    writer.WriteMessage("Move " + pathSource + " in " + GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts\r\n");
                    File.Move(pathSource, GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + "Simpati.lnk");
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("\r\n" + e.Message + "\r\n");
            }
        }

        /// <summary>
        /// Works like MoveSimpatiShortCut, but for the shortcut "&lt;name&gt;.lnk".
        /// </summary>
        public void MoveShortCut(string name)
        {
            try
            {
                writer.WriteMessage("\r\n============== MoveShortCut =============================\r\n");
                string simpatiDir = GetSimpatiDirectory();
                string pathSource;
                if (!Directory.Exists(simpatiDir + Path.DirectorySeparatorChar + "DeskTopShortCuts"))
                {
                    writer.WriteMessage("Create " + GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts directory\r\n");
                    Directory.CreateDirectory(GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts");
                }

                pathSource = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + Path.DirectorySeparatorChar + name + ".lnk";
                if (File.Exists(pathSource))
                {
                    if (File.Exists(GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + name + ".lnk"))
                    {
                        writer.WriteMessage("Delete old Shortcut in " + GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts\r\n");
                        File.Delete(GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + name + ".lnk");
                    }

                    writer.WriteMessage("Move " + pathSource + " in " + GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts\r\n");
                    File.Move(pathSource, GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + name + ".lnk");
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("\r\n" + e.Message + "\r\n");
            }
        }

        /// <summary>
        /// Copies the stored Simpati.lnk back to the common desktop and to the start-menu
        /// subfolder, overwriting both. If the second copy fails, the first one stays in place.
        /// </summary>
        public void RestoreSimpatiShortCut(string startMenuFolder)
        {
            try
            {
                writer.WriteMessage("\r\n============== RestoreSimpatiShortCut =============================\r\n");
                string pathDestination = GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + "Simpati.lnk";

                if (File.Exists(pathDestination))
                {
                    writer.WriteMessage("Copy " + pathDestination + " in " + Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + "\r\n");
                    File.Copy(pathDestination, Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + Path.DirectorySeparatorChar + "Simpati.lnk", true);
                    writer.WriteMessage("Copy " + pathDestination + " in " + startMenuFolder + "Simpati\r\n");
                    // startMenuFolder is joined without a separator, so it must end with one, e.g.
                    // "X\" gives "X\Simpati\Simpati.lnk".
                    File.Copy(pathDestination, startMenuFolder + "Simpati" + Path.DirectorySeparatorChar + "Simpati.lnk", true);
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("\r\n" + e.Message + "\r\n");
            }
        }

        /// <summary>
        /// Restores "&lt;name&gt;.lnk" the same way that RestoreSimpatiShortCut restores
        /// Simpati.lnk.
        /// </summary>
        public void RestoreShortCut(string name, string startMenuFolder)
        {
            try
            {
                writer.WriteMessage("\r\n============== RestoreShortCut =============================\r\n");
                string pathDestination = GetSimpatiDirectory() + Path.DirectorySeparatorChar + "DeskTopShortCuts" + Path.DirectorySeparatorChar + name + ".lnk";

                if (File.Exists(pathDestination))
                {
                    writer.WriteMessage("Copy " + pathDestination + " in " + Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + "\r\n");
                    File.Copy(pathDestination, Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) + Path.DirectorySeparatorChar + name + ".lnk", true);
                    writer.WriteMessage("Copy " + pathDestination + " in " + startMenuFolder + "Simpati\r\n");
                    File.Copy(pathDestination, startMenuFolder + "Simpati" + Path.DirectorySeparatorChar + name + ".lnk", true);
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("\r\n" + e.Message + "\r\n");
            }
        }

        public void WriteServiceConfigFile(string installDir)
        {
            //Details: The Windows Service executable needs to contain code path to the SimpatiService.exe.config
            //                  so that all the required setting (such as the working dir and startup command) can be defined.

            // Remove trailing backslahs, if there are any.
            writer.WriteMessage("\r\n============== WriteSimpatiServiceConfig =============================\r\n");
            // Only backslashes are trimmed, so "X\\" becomes "X"; trailing forward slashes remain.
            installDir = installDir.TrimEnd(new char[] { '\\' });

            String fileName = installDir + Path.DirectorySeparatorChar + "SimpatiService.exe.config";
            // FileMode.Create replaces any existing config file. The stream is opened outside the
            // try, so a failure to open it reaches the caller.
            FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Write);
            try
            {
                lock (fs)
                {
                    // Written in utf-8, as the header declares.
                    using (StreamWriter configWriter = new StreamWriter(fs, new UTF8Encoding(false)))
                    {
                        writer.WriteMessage("Path: " + GetSimpatiDirectory() + "\\System\\");
                        writer.WriteMessage("File: " + fileName);
                        // The working directory is the install directory's System folder with a
                        // trailing backslash. The service is told to start SimStart.exe with
                        // "-service".
                        string xmlConfig = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\r\n" +
                                           "<configuration>\r\n" +
                                           "  <appSettings>\r\n" +
                                           "    <add key=\"working_directory\" value=\"" + GetSimpatiDirectory() + "\\System\\\"/>\r\n" +
                                           "    <add key=\"executable_name\" value=\"SimStart.exe\" />\r\n" +
                                           "    <add key=\"arguments\" value=\"-service\"/>\r\n" +
                                           "  </appSettings>\r\n" +
                                           "</configuration>";
                        configWriter.Write(xmlConfig);
                        configWriter.Flush();
                        configWriter.Close();
                    }
                }
            }
            catch (Exception e)
            {
                writer.WriteMessage("Fehler: " + e.Message);
            }
        }

    }


}

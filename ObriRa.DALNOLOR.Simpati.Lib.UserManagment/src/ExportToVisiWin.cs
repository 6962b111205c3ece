using System;
using System.Collections.ObjectModel;
using System.IO;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagementLenze;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {
    public class ExportToVisiWin {
        private string _path = string.Empty;

        public void ExportRightsFile() {
            var uUsersUndeleted = new UserCollection(UserStates.Undeleted);

            var cAllChambers = new ChamberCollection();
            cAllChambers.LoadFromDb();

            // Export is run per chamber; ExportProcess itself skips chambers with EnableUrc off.
            foreach(Chamber chamber in cAllChambers) {
                ExportProcess(uUsersUndeleted, chamber.ExternalId);
            }
        }

        /// <summary>
        /// Each id must exist as a chamber, otherwise the Chamber constructor throws and later ids
        /// are not exported.
        /// </summary>
        public void ExportRightsFile(int[] iChamberIds) {
            var uUsersUndeleted = new UserCollection(UserStates.Undeleted);

            foreach(var iChamberId in iChamberIds) {
                ExportProcess(uUsersUndeleted, iChamberId);
            }
        }

        /// <summary>
        /// Writes one file per chamber named chamberRights_ plus the id padded to three digits,
        /// e.g. 7 gives chamberRights_007.
        /// </summary>
        private void ExportProcess(UserCollection uUsersUndeleted, int chamberId) {
            var chamber = new Chamber(chamberId);
            if(!chamber.EnableUrc)
                return;

            var urcUMConfig = new UserRuntimeConfiguration();

            try {
                var path = SimpatiSys.InitPath;

                // _path stays empty when the base path is missing, and then nothing is written at
                // all.
                if(path != null && Directory.Exists(path))
                    _path = path + @"UM\";
            }
            catch(Exception) {
                return;
            }

            // The three built-in accounts are listed as removed when no undeleted user of that
            // name exists, so the panel does not keep them.
            if(!uUsersUndeleted.Contains("admin")) {
                urcUMConfig.AddRemovedUser("GroupAdministrator", "admin");
            }

            if(!uUsersUndeleted.Contains("userhigh")) {
                urcUMConfig.AddRemovedUser("GroupUserhigh", "userhigh");
            }

            if(!uUsersUndeleted.Contains("userlow")) {
                urcUMConfig.AddRemovedUser("GroupUserlow", "userlow");
            }

            //http://support.lenze.com/127/article/16/30.aspx
            //Building a group structure
            //In the case of file-controlled access protection, a user group should be created.
            //A user group is created using runtime parameters in the VisiWin Designer by executing the action functions CheckAccessRights and GetCompleteAccessRights. The parameters are as follows:

            //Name
            //Meaning of the parameter: Name of the user group
            //Default value: GroupAdministrator
            //Note: The parameter may not exceed a length of 20 characters.

            //AutoLogOffTime
            //Meaning of the parameter: Specifies the minutes after which VisiWin logs off automatically if no operator input has taken place
            //Default value: 10

            //MaxFailedLogOns
            //Meaning of the parameter: Maximum permissible number of incorrect entries when logging in to the VisiWin user group. Exceeding this number leads to the locking of the user group
            //Default value: 3

            //MinimumPasswordAge
            //Meaning of the parameter: Specifies the minimum validity period of a password (in days). The password cannot be changed until this validity period expires
            //Default value: 1

            //RenewPasswordHintTime:
            //Meaning of the parameter: Specifies the time (in days) after which an alarm is triggered prior to the expiration of the password's validity (control process)
            //Default value: 13

            //UsersRemovable
            //Meaning of the parameter: This parameter specifies whether autonomous users from the VisiWin user management may be removed for this user group
            //Default value: 0
            //Note: System users cannot be removed.

            //RightNames
            //Meaning of the parameter: This parameter contains a list of all existing access rights for this user group

            //To give a user group a high degree of flexibility, the user group can be assigned as many rights as required.
            //The following parameters can be assigned to a user group using the above functions:
            //Parameter              Meaning of parameter
            //ChangeLanguage         Right to change the language of the visualisation
            //ChangeTimeDate         Right to change the system time and date
            //OpenSimPacWeb          Right to open SimPac web
            //CommonConfig           Right to change the general configuration
            //Setpoints              Right to change the setpoints
            //EnterPrograms          Right to enter programs
            //StartPrograms          Right to start or stop programs
            //ManagePrograms         Right to open the Program Manager
            //QuitAll                Right to quit all messages in VisiWin
            //Limits                 Right to access the limits dialogue

            //Adding a user
            //A user from the VisiWin user management is added using the action function AddNewUser. The parameters are as follows:

            //Username
            //Meaning of the parameter: User name of the user
            //Default value: Administrator

            //FullName
            //Meaning of the parameter: Full name of the user (not the user name)
            //Default value: Administrator

            //Password
            //Meaning of the parameter: Login password of the user
            //Default value: Administrator

            //PasswordIsCrypted
            //Meaning of the parameter: Specifies whether the password is to saved in encrypted form
            //Default value: Defined by setting 0
            //Note: If the parameter is omitted, the setting 0 is important.

            //State
            //Meaning of the parameter: Specifies whether the user is to be created as locked or active
            //Default value: Active
            //0 Locked
            //1 Active

            //By default, VisiWin stores passwords in unencrypted form and in the file UserRT.cfg.
            //You should implement the option of encrypting the password when saving it. This is realised using the runtime parameter PasswordIsCrypted.
            //If encryption has been set using this parameter, the password can no longer be transferred as a plain text character stream - the MD5 hash code must be transferred instead (the method for calculation depends on the programming language used).
            //Store the MD5 hash code generated in this way for each user in a variable of the VisiWin project, e.g. UP19 CurrentUser_Password.
            //Please note that the project variables of a VisiWin project are stored in XML format and can be read by anyone.
            //For this reason you must not store the passwords of all users together in a StringCollection, Collection or similar data structure.

            if(!string.IsNullOrEmpty(_path)) {
                foreach(var user in uUsersUndeleted) {
                    // Users without a usable panel password hash (five characters or fewer) are
                    // left out of the file entirely.
                    if(user.IsActive && user.PasswordVisiWinHash.Length > 5) {
                        var rightNames = new Collection<string>();

                        var chamberIndex = chamberId;
                        // A user with no rights entry for this chamber falls back to the entry at
                        // index 0, the general rights.
                        if(!user.Rights.ChamberRights.Contains(chamberId)) {
                            chamberIndex = 0;
                        }

                        if(user.Rights.ChamberRights[chamberIndex].ChangeChamberConfiguration.Value) {
                            rightNames.Add("ChangeLanguage");
                            rightNames.Add("ChangeTimeDate");
                            rightNames.Add("OpenSimPacWeb");
                            rightNames.Add("CommonConfig");
                        }

                        if(user.Rights.ChamberRights[chamberIndex].ChangeValues.Value) {
                            rightNames.Add("Setpoints");
                        }

                        if(user.Rights.ChamberRights[chamberIndex].ChangeValues.Value) {
                            rightNames.Add("StartManual");
                            rightNames.Add("StopManual");
                        }

                        if(user.Rights.ChamberRights[chamberIndex].StartPrograms.Value) {
                            rightNames.Add("StartPrograms");
                            rightNames.Add("StopPrograms");
                        }

                        if(user.Rights.ChamberRights[chamberIndex].EditPrograms.Value) {
                            rightNames.Add("ManagePrograms");
                        }

                        if(user.Rights.ChamberRights[chamberIndex].QuitErrors.Value) {
                            rightNames.Add("QuitAll");
                        }

                        if(user.Rights.ChamberRights[chamberIndex].ChangeAlarmsWarnings.Value)
                            rightNames.Add("Limits");

                        // AutoLogoff is held in seconds and the panel wants minutes; e.g. 150 s
                        // rounds to 2 and anything under 30 s rounds to 0, which is raised to 1.
                        var autoLogOff = (int)Math.Round(user.Settings.AutoLogoff.Value / 60.0);
                        // Each user gets a group named after the user name, so the rights are per
                        // user, not shared.
                        urcUMConfig.AddGroup(new UserManagementLenze.UserGroup {
                            AutoLogOffTime = autoLogOff > 0 ? autoLogOff : 1,
                            MaxFailedLogOns = user.IsUserSystem ? 0 : user.Settings.MaxLogins.Value,
                            MinimumPasswordAge = user.IsUserSystem ? 0 : user.Settings.PasswordValidityDays.Value,
                            Name = user.UserName,
                            RenewPasswordHintTime = user.Settings.PasswordChangeRemaining.Value,
                            RightNames = rightNames,
                            UsersRemovable = false
                        });

                        var result = user.CheckValidation();
                        // The display name is first and last name joined by the Combination
                        // resource.
                        urcUMConfig.AddUser(user.UserName, new UserManagementLenze.User(user.UserName, user.FirstName + Properties.Resources.Combination + user.LastName) {
                            Password = user.PasswordVisiWinHash,
                            PasswordIsCrypted = true,
                            State = result.Successful ? UserManagementLenze.UserStates.Active : result.Data == -5 ? UserManagementLenze.UserStates.Active : UserManagementLenze.UserStates.Locked
                        });
                    }
                }

                // The UM folder is created under the base path on first export.
                if(!Directory.Exists(_path)) {
                    Directory.CreateDirectory(_path);
                }

                urcUMConfig.Save(_path, "chamberRights_" + string.Format("{0:D3}", chamberId));
            }
        }
    }
}

/*
 * For each chamber whose EnableUrc flag is set, this builds a WebSeason user management object
 * from all undeleted users and writes it to an XML file in the UM folder under the init path. The
 * parameterless overload walks every chamber in the database, while the array overload takes
 * external ids. Both load the user list once and reuse it for every chamber. Rights for an active
 * user come from that user's entry for the chamber, or from entry 0 when there is none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WebSeasonUserManagement;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {
    public class ExportToWebSeason {
        /// <summary>
        /// _path is set on the first call that finds the init directory and is kept for later
        /// calls; while it is empty no file is written.
        /// </summary>
        private string _path = string.Empty;

        public void ExportRightsFile() {
            var uUsersUndeleted = new UserCollection(UserStates.Undeleted);

            var cAllChambers = new ChamberCollection();
            cAllChambers.LoadFromDb();

            foreach(Chamber chamber in cAllChambers) {
                ExportProcess(uUsersUndeleted, chamber.ExternalId);
            }
        }

        public void ExportRightsFile(int[] iChamberIds) {
            var uUsersUndeleted = new UserCollection(UserStates.Undeleted);

            foreach(var iChamberId in iChamberIds) {
                ExportProcess(uUsersUndeleted, iChamberId);
            }
        }

        private void ExportProcess(UserCollection uUsersUndeleted, int chamberId) {
            // Throws if no chamber has this external id, and the exception ends the export loop in
            // the caller.
            var chamber = new Chamber(chamberId);
            if(!chamber.EnableUrc)
                return;

            // A new object for each chamber means each file holds only the groups and users built
            // for that chamber.
            var umo = new UserManagementObject();

            try {
                var path = SimpatiSys.InitPath;

                // The path is joined by plain concatenation, so whether InitPath ends with a
                // backslash decides whether UM becomes a subfolder.
                if(path != null && Directory.Exists(path))
                    _path = path + @"UM\";
            }
            catch(Exception) {
                // Any exception while reading the init path skips only this chamber, without a
                // file or an error.
                return;
            }

            if(!string.IsNullOrEmpty(_path)) {
                foreach(var uUser in uUsersUndeleted) {
                    // Users whose WebSeason hash is "-1" are left out of the file entirely.
                    if(uUser.IsActive && uUser.PasswordWebSeasonHash != "-1") {
                        // chamberIndex stays at the chamber id when the user has rights for this
                        // chamber, and drops to 0 (the fallback entry) otherwise.
                        var chamberIndex = chamberId;
                        if(!uUser.Rights.ChamberRights.Contains(chamberId)) {
                            chamberIndex = 0;
                        }

                        // Chamber-specific rights always get a group of their own, while fallback
                        // rights make one group per GroupName. For example, two users of group
                        // "Ops" without entries for chamber 5 share "Ops", and a user "u1" with an
                        // entry gets "Ops#u1".
                        if(chamberIndex != 0 || !umo.Groups.Exists(group => group.Name == uUser.GroupName)) {
                            var rights = new List<WebSeasonUserManagement.Rights>();

                            if(uUser.Rights.ChamberRights[chamberIndex].ArchivingData.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberArchive);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].ChangeAlarmsWarnings.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberLim);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].ChangeChamberConfiguration.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberConfig);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].ChangeValues.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberSetValues);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].DownloadPrograms.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberSetProg);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].EditPrograms.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberEditProg);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].QuitErrors.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberAckError);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].ReadProcessData.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberGetProcessData);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].StartPrograms.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberRun);
                            }

                            if(uUser.Rights.ChamberRights[chamberIndex].UseScheduler.Value) {
                                rights.Add(WebSeasonUserManagement.Rights.ChamberSchedule);
                            }

                            // The group name must match the Group name given to the user below, so
                            // that the user is linked to these rights.
                            umo.Groups.Add(new WebSeasonUserManagement.Group {
                                Name = chamberIndex == 0 ? uUser.GroupName : uUser.GroupName + "#" + uUser.UserName,
                                GroupRights = rights
                            });
                        }

                        // AutoLogoff is divided by 60, rounded half to even and kept at least 1.
                        // For example, 600 gives 10, 30 gives 0 and then 1, and 90 gives 2.
                        var autoLogOff = (int)Math.Round(uUser.Settings.AutoLogoff.Value / 60.0);
                        // System users get 0 for MaxLogins and TimeForNewPW instead of their
                        // settings values.
                        umo.Users.Add(new WebSeasonUserManagement.User {
                            Username = uUser.UserName,
                            FirstName = uUser.FirstName,
                            LastName = uUser.LastName,
                            Group = chamberIndex == 0 ? uUser.GroupName : uUser.GroupName + "#" + uUser.UserName,
                            Locked = uUser.IsLocked,
                            Hash = uUser.PasswordWebSeasonHash,
                            Active = uUser.IsActive,
                            Deleted = uUser.IsDeleted,
                            CreatedDate = uUser.CreatedDate,
                            ChangeDate = uUser.ChangedDate,
                            LastLoginDate = uUser.LastLoginDate,
                            AutoLogoOffTime = autoLogOff > 0 ? autoLogOff : 1,
                            MaxLogins = uUser.IsUserSystem ? 0 : uUser.Settings.MaxLogins.Value,
                            PasswordChangeDate = uUser.PasswordChangeDate,
                            TimeForNewPW = uUser.IsUserSystem ? 0 : uUser.Settings.PasswordValidityDays.Value,
                            PwHasToReset = uUser.IfMustChangePassword,
                            PasswordChangeRemaining = uUser.Settings.PasswordChangeRemaining.Value
                        });
                    }
                }

                if(!Directory.Exists(_path)) {
                    Directory.CreateDirectory(_path);
                }

                // A chamber id of 7 writes "chamberRights_007.xml" in the UM folder.
                UserManagement.SetUserManagementObject(string.Format("{0}chamberRights_{1:D3}.xml", _path, chamberId), umo);
            }
        }
    }
}

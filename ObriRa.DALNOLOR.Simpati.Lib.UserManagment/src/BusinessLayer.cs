using System;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Properties;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Settings;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment
{
    /// <summary>
    /// Handles the single systems and the systems themselves.
    /// </summary>
    internal class BusinessLayer
    {
        // Static data

        /// <summary>
        /// Maximum length of the user name string
        /// </summary>
        public int MaxUsernameLength
        {
            get { return 19; }
        }

        /// <summary>
        /// Minimum length of password for part 11
        /// </summary>
        public int MinPasswordLenghtInPart11
        {
            get { return 8; }
        }

        /// <summary>
        /// Minimum length of password
        /// </summary>
        public int MinPasswordLenght
        {
            get { return 1; }
        }

        /// <summary>
        /// Maximum auto logoff time in seconds for part 11
        /// </summary>
        public int MaxAutoLogoffInPart11
        {
            get { return 300; }
        }

        /// <summary>
        /// Maximum auto logoff time in seconds
        /// </summary>
        public int MaxAutoLogoff
        {
            get { return 1000; }
        }

        /// <summary>
        /// Maximum number of logins for part 11
        /// </summary>
        public int MaxLoginsInPart11
        {
            get { return 3; }
        }

        /// <summary>
        /// Maximum number of logins
        /// </summary>
        public int MaxLogins
        {
            get { return 30; }
        }

        /// <summary>
        /// Maximum validity of a password in days for part 11
        /// </summary>
        public int MaxPasswordValidityInPart11
        {
            get { return 100; }
        }

        /// <summary>
        /// Maximum validity of a password in days
        /// </summary>
        public int MaxPasswordValidity
        {
            get { return 1000; }
        }
        /// <summary>
        /// Users which have this Id cannot be changed.
        /// </summary>
        private readonly long[] _iSystemUserList = { 1 };

        /// <summary>
        /// Settings which have this Id cannot be changed.
        /// </summary>
        private readonly long[] _iSystemUserSettingsList = { 1 };


        private readonly PersistentLayer _persistent = new PersistentLayer();
        // Methods

        #region Get Collections

        internal DataTable GetMmanipulation()
        {
            return _persistent.GetMmanipulation();
        }
        /// <summary>
        /// Gets a DataTable of all users independent of their state.
        /// </summary>
        /// <returns>A DataTable of all users independent of their state.</returns>
        public DataTable GetUsersAll()
        {
            return _persistent.GetUsersAll();
        }

        /// <summary>
        /// Gets a DataTable of all undeleted users.
        /// </summary>
        /// <returns>A DataTable of all undeleted users.</returns>
        public DataTable GetUsersUndeleted()
        {
            return _persistent.GetUsersUndeleted();
        }

        /// <summary>
        /// Gets a DataTable of all logged in users.
        /// </summary>
        /// <returns>A DataTable of all logged in users.</returns>
        public DataTable GetUsersLoggedIn()
        {
            return _persistent.GetUsersLoggedIn();
        }

        /// <summary>
        /// Gets a DataTable of all locked users.
        /// </summary>
        /// <returns>A DataTable of all locked users.</returns>
        public DataTable GetUsersLocked()
        {
            return _persistent.GetUsersLocked();
        }

        /// <summary>
        /// Gets a DataTable of all active users.
        /// </summary>
        /// <returns>A DataTable of all active users.</returns>
        public DataTable GetUsersActive()
        {
            //Get all active users
            DataTable dtActive = _persistent.GetUsersActive();
            dtActive.PrimaryKey = new[] { dtActive.Columns[TableColumnNamesUsers.UserId] };
            dtActive.DefaultView.Sort = TableColumnNamesUsers.UserName + " ASC";

            DateTime now = DateTime.Now;

            //Get all users
            DataTable dtUndeleted = _persistent.GetUsersUndeleted();
            foreach (DataRow drUser in dtUndeleted.Rows)
            {
                //Remove if temporary inactive
                if (Convert.ToBoolean(drUser[TableColumnNamesUsers.IsActive].ToString()))
                {
                    if (
                        Convert.ToBoolean(
                            drUser[TableColumnNamesUsers.IsInactiveForDefiniteTime].ToString()))
                    {
                        DateTime dtStart =
                            Convert.ToDateTime(
                                drUser[TableColumnNamesUsers.InactiveDayStart].ToString());
                        DateTime dtEnd =
                            Convert.ToDateTime(
                                drUser[TableColumnNamesUsers.InactiveDayEnd].ToString());
                        if (AdditionalFunctions.IsDateInPeriod(dtStart, dtEnd, now))
                        {
                            var id = new object[1];
                            id[0] = drUser[TableColumnNamesUsers.UserId];
                            if (dtActive.Rows.Find(id) != null)
                                dtActive.Rows.Find(id).Delete();
                        }
                    }
                    //Add if temporary active
                } else if (Convert.ToBoolean(drUser[TableColumnNamesUsers.IsActiveForDefiniteTime].ToString()))
                {
                    DateTime dtStart = Convert.ToDateTime(drUser[TableColumnNamesUsers.ActiveDayStart].ToString());
                    DateTime dtEnd = Convert.ToDateTime(drUser[TableColumnNamesUsers.ActiveDayEnd].ToString());
                    if (AdditionalFunctions.IsDateInPeriod(dtStart, dtEnd, now))
                    {
                        var id = new object[1];
                        id[0] = drUser[TableColumnNamesUsers.UserId];
                        if (dtActive.Rows.Find(id) == null)
                        {
                            dtActive.Rows.Add(drUser.ItemArray);
                        }
                    }
                }
                     
            }
            dtActive.AcceptChanges();
            return dtActive;
        }
        
       

        /// <summary>
        /// Gets a DataTable of all inactive users.
        /// </summary>
        /// <returns>A DataTable of all inactive users.</returns>
        public DataTable GetUsersInactive()
        {
            // Ge all inactive users
            DataTable dtInactive = _persistent.GetUsersInactive();
            dtInactive.PrimaryKey = new[] { dtInactive.Columns[TableColumnNamesUsers.UserId] };
            dtInactive.DefaultView.Sort = TableColumnNamesUsers.UserName + " ASC";

            DateTime now = DateTime.Now;

            //Get all users
            DataTable dtUndeleted = _persistent.GetUsersUndeleted();
            foreach (DataRow drUser in dtUndeleted.Rows)
            {
                //Add if temporary inactive
                if (Convert.ToBoolean(drUser[TableColumnNamesUsers.IsActive].ToString()))
                {
                    if (
                        Convert.ToBoolean(
                            drUser[TableColumnNamesUsers.IsInactiveForDefiniteTime].ToString()))
                    {
                        DateTime dtStart =
                            Convert.ToDateTime(
                                drUser[TableColumnNamesUsers.InactiveDayStart].ToString());
                        DateTime dtEnd =
                            Convert.ToDateTime(
                                drUser[TableColumnNamesUsers.InactiveDayEnd].ToString());
                        if (AdditionalFunctions.IsDateInPeriod(dtStart, dtEnd, now))
                        {
                            var id = new object[1];
                            id[0] = drUser[TableColumnNamesUsers.UserId];
                            if (dtInactive.Rows.Find(id) == null)
                                dtInactive.Rows.Add(drUser.ItemArray);
                        }
                    }
                    //Remove if temporary active
                }
                else if (Convert.ToBoolean(drUser[TableColumnNamesUsers.IsActiveForDefiniteTime].ToString()))
                {
                    DateTime dtStart = Convert.ToDateTime(drUser[TableColumnNamesUsers.ActiveDayStart].ToString());
                    DateTime dtEnd = Convert.ToDateTime(drUser[TableColumnNamesUsers.ActiveDayEnd].ToString());
                    if (AdditionalFunctions.IsDateInPeriod(dtStart, dtEnd, now))
                    {
                        var id = new object[1];
                        id[0] = drUser[TableColumnNamesUsers.UserId];
                        if (dtInactive.Rows.Find(id) != null)
                        {
                            dtInactive.Rows.Find(id).Delete();
                        }
                    }
                }
              
            }
            dtInactive.AcceptChanges();
            return dtInactive;
        }

        /// <summary>
        /// Gets a DataTable of all deleted users.
        /// </summary>
        /// <returns>A DataTable of all deleted users.</returns>
        public DataTable GetUsersDeleted()
        {
            return _persistent.GetUsersDeleted();
        }

        /// <summary>
        /// Gets a DataTable of all groups independent of their state.
        /// </summary>
        /// <returns>A DataTable of all groups independent of their state.</returns>
        public DataTable GetGroupsAll()
        {
            return _persistent.GetGroupsAll();
        }

        /// <summary>
        /// Gets a DataTable of all undeleted groups.
        /// </summary>
        /// <returns>A DataTable of all undeleted groups.</returns>
        public DataTable GetGroupsUndeleted()
        {
            return _persistent.GetGroupsUndeleted();
        }

        /// <summary>
        /// Gets a DataTable of all active groups.
        /// </summary>
        /// <returns>A DataTable of all active groups.</returns>
        public DataTable GetGroupsActive()
        {
            return _persistent.GetGroupsActive();
        }

        /// <summary>
        /// Gets a DataTable of all inactive groups.
        /// </summary>
        /// <returns>A DataTable of all inactive groups.</returns>
        public DataTable GetGroupsInactive()
        {
            return _persistent.GetGroupsInactive();
        }

        /// <summary>
        /// Gets a DataTable of all deleted groups.
        /// </summary>
        /// <returns>A DataTable of all deleted groups.</returns>
        public DataTable GetGroupsDeleted()
        {
            return _persistent.GetGroupsDeleted();
        }

        /// <summary>
        /// Gets a DataTable of all rights.
        /// </summary>
        /// <returns>A DataTable of all rights.</returns>
        public DataTable GetRightAll()
        {
            return _persistent.GetRightAll();
        }

        /// <summary>
        /// Gets a DataTable of all invalid passwords.
        /// </summary>
        /// <returns>A DataTable of all invalid passwords.</returns>
        public DataTable GetInvalidPasswordAll()
        {
            return _persistent.GetInvalidPasswordAll();
        }

        /// <summary>
        /// Gets a DataTable of all chambers.
        /// </summary>
        /// <returns>A DataTable of all chambers</returns>
        public DataTable GetChamberAll()
        {
            return _persistent.GetChamberAll();
        }
        #endregion Get Collections

        #region Get single entities

        /// <summary>
        /// Gets the id of a user by name.
        /// </summary>
        /// <returns>The id of the user, or -1 if the user does not exist.</returns>
        public long GetUserId(string sUserName)
        {
            if (_persistent.GetUserId(sUserName).Rows.Count > 0)
            {
                return (long)_persistent.GetUserId(sUserName).Rows[0][TableColumnNamesUsers.UserId];
            }

            return -1;
        }

        /// <summary>
        /// Gets a DataTable of an user by Id.
        /// </summary>
        /// <returns>A DataTable of specific user.</returns>
        public DataTable GetUser(long lUserId)
        {
            return _persistent.GetUser(lUserId);
        }

        /// <summary>
        /// Gets a DataTable of an user by name.
        /// </summary>
        /// <returns>A DataTable of specific user.</returns>
        public DataTable GetUser(string sUserName)
        {
            return _persistent.GetUser(sUserName);
        }

        /// <summary>
        /// Gets a DataTable of users by group id.
        /// </summary>
        /// <returns>A DataTable with all users.</returns>
        public DataTable GetUsers(long lGroupId)
        {
            return _persistent.GetUsers(lGroupId);
        }

        /// <summary>
        /// Gets a DataTable of a group.
        /// </summary>
        /// <returns>A DataTable of a group.</returns>
        public DataTable GetGroup(long lGroupId)
        {
            return _persistent.GetGroup(lGroupId);
        }

        /// <summary>
        /// Gets a DataTable of a group.
        /// </summary>
        /// <returns>A DataTable of a group.</returns>
        public DataTable GetGroup(string sGroupName)
        {
            return _persistent.GetGroup(sGroupName);
        }

        /// <summary>
        /// Gets a DataTable of old passwords of the user.
        /// </summary>
        /// <returns>A DataTable of old passwords.</returns>
        public DataTable GetPasswordsOld(long lUserId)
        {
            return _persistent.GetPasswordsOld(lUserId);
        }

        /// <summary>
        /// Gets a DataTable of user settings.
        /// </summary>
        /// <returns>A DataTable of user settings.</returns>
        public DataTable GetUserSettingsSpecific(long lUserId)
        {
            DataTable dtUserGroupSettings = _persistent.GetUserGroupSettings(lUserId);
            DataTable dtUserSettings = _persistent.GetUserSettings(lUserId);

            foreach (DataRow drUser in dtUserSettings.Rows)
            {
                for (int iColumnCount = dtUserSettings.Columns.Count, j = 0; j < iColumnCount; j++)
                {
                    if (!drUser[j].Equals(-1))
                        dtUserGroupSettings.Rows[0][j] = drUser[j];
                }
            }

            return dtUserGroupSettings;
        }

        /// <summary>
        /// Gets a DataTable of user settings.
        /// </summary>
        /// <returns>A DataTable of user settings.</returns>
        public DataTable GetUserSettingsSpecificAdvanced(long lUserId)
        {
            DataTable dtUserGroupSettings = _persistent.GetUserGroupSettings(lUserId);
            DataTable dtUserSettings = _persistent.GetUserSettings(lUserId);

            var dt = new DataTable();
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsName, typeof(string));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsUserId, typeof(long));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsUserValue, typeof(int));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsGroupId, typeof(long));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsGroupValue, typeof(int));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.Inherit, typeof(bool));
            var iColumnCount = dtUserGroupSettings.Columns.Count;
            DataRow groupRow = dtUserGroupSettings.Rows[0];

            for (int j = 1; j < iColumnCount; j++)
            {
                if (dtUserSettings.Rows.Count > 0)
                {
                    DataRow userRow = dtUserSettings.Rows[0];
                    dt.Rows.Add(dtUserSettings.Columns[j].ColumnName,
                        userRow[0],
                        userRow[j],
                        groupRow[0],
                        groupRow[j],
                        userRow[j].Equals(-1)
                            ? 1
                            : 0);
                }
                else
                {
                    dt.Rows.Add(dtUserGroupSettings.Columns[j].ColumnName,
                        -1,
                        -1,
                        groupRow[0],
                        groupRow[j],
                        1);
                }
            }

            return dt;
        }

        /// <summary>
        /// Gets a DataTable of user settings.
        /// </summary>
        /// <returns>A DataTable of user settings.</returns>
        public DataTable GetUserSettingsSpecificAdvanced(long lUserId, long lGroupId)
        {
            DataTable dtUserGroupSettings = _persistent.GetGroupSettings(lGroupId);
            DataTable dtUserSettings = _persistent.GetUserSettings(lUserId);

            var dt = new DataTable();
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsName, typeof(string));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsUserId, typeof(long));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsUserValue, typeof(int));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsGroupId, typeof(long));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.SettingsGroupValue, typeof(int));
            dt.Columns.Add(TableColumnNamesSettingsSpecificAdvanced.Inherit, typeof(bool));
            var iColumnCount = dtUserGroupSettings.Columns.Count;
            DataRow groupRow = dtUserGroupSettings.Rows[0];

            for (int j = 1; j < iColumnCount; j++)
            {
                if (dtUserSettings.Rows.Count > 0)
                {
                    DataRow userRow = dtUserSettings.Rows[0];
                    dt.Rows.Add(dtUserSettings.Columns[j].ColumnName,
                        userRow[0],
                        userRow[j],
                        groupRow[0],
                        groupRow[j],
                        userRow[j].Equals(-1)
                            ? 1
                            : 0);
                }
                else
                {
                    dt.Rows.Add(dtUserGroupSettings.Columns[j].ColumnName,
                        -1,
                        -1,
                        groupRow[0],
                        groupRow[j],
                        1);
                }
            }

            return dt;
        }

        /// <summary>
        /// Gets a DataTable of group settings.
        /// </summary>
        /// <returns>A DataTable of group settings.</returns>
        public DataTable GetGroupSettings(long lGroupId)
        {
            return _persistent.GetGroupSettings(lGroupId);
        }

        /// <summary>
        /// Gets joined DataTable Settings for user and group.
        /// </summary>
        /// <param name="lUserId">User Identifier.</param>
        /// <returns>A DataTable including user, group and user value with name Inherit.</returns>
        public DataTable GetUserRightsSpecificAdvanced(long lUserId)
        {
            DataTable dtUserGroupRights = _persistent.GetUserGroupRights(lUserId);
            DataTable dtUserRights = _persistent.GetUserRights(lUserId);

            var dt = new DataTable();
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightId, typeof(long));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightName, typeof(string));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightExtension, typeof(string));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightUserValue, typeof(int));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightGroupValue, typeof(int));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.Inherit, typeof(bool));
            dt.PrimaryKey = new[]
            {
                dt.Columns[TableColumnNamesRightsSpecificAdvanced.RightName],
                dt.Columns[TableColumnNamesRightsSpecificAdvanced.RightExtension]
            };

            //fill group rights
            foreach (DataRow groupRow in dtUserGroupRights.Rows)
            {
                dt.Rows.Add(groupRow[TableColumnNamesRightsSpecific.RightId],
                    groupRow[TableColumnNamesRightsSpecific.RightName],
                    groupRow[TableColumnNamesRightsSpecific.RightExtension],
                    -1,
                    groupRow[TableColumnNamesRightsSpecific.TheRight],
                    true);
            }

            //copy user rights
            foreach (DataRow userRow in dtUserRights.Rows)
            {
                var id = new object[2];
                id[0] = userRow[TableColumnNamesRightsSpecific.RightName];
                id[1] = userRow[TableColumnNamesRightsSpecific.RightExtension];
                if (dt.Rows.Find(id) != null)
                {
                    //found update with user values
                    dt.Rows.Find(id)[TableColumnNamesRightsSpecificAdvanced.RightUserValue] =
                        userRow[TableColumnNamesRightsSpecific.TheRight];
                    dt.Rows.Find(id)[TableColumnNamesRightsSpecificAdvanced.Inherit] = false;
                }
                else
                {
                    id = new object[2];
                    id[0] = userRow[TableColumnNamesRightsSpecific.RightName];
                    id[1] = "CHM";

                    dt.Rows.Add(userRow[TableColumnNamesRightsSpecific.RightId],
                        userRow[TableColumnNamesRightsSpecific.RightName],
                        userRow[TableColumnNamesRightsSpecific.RightExtension],
                        userRow[TableColumnNamesRightsSpecific.TheRight],
                        dt.Rows.Find(id)?[TableColumnNamesRightsSpecificAdvanced.RightGroupValue] ?? 0,
                        false);
                }
            }
            return dt;
        }

        /// <summary>
        /// Gets joined DataTable Settings for user and group.
        /// </summary>
        /// <param name="lUserId">User Identifier.</param>
        /// <param name="lGroupId">GroupIdentifier.</param>
        /// <returns>A DataTable including user, group and user value with name Inherit.</returns>
        public DataTable GetUserRightsSpecificAdvanced(long lUserId, long lGroupId)
        {
            DataTable dtUserGroupRights = _persistent.GetGroupRights(lGroupId);
            DataTable dtUserRights = _persistent.GetUserRights(lUserId);

            var dt = new DataTable();
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightId, typeof(long));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightName, typeof(string));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightExtension, typeof(string));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightUserValue, typeof(int));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.RightGroupValue, typeof(int));
            dt.Columns.Add(TableColumnNamesRightsSpecificAdvanced.Inherit, typeof(bool));
            dt.PrimaryKey = new[]
            {
                dt.Columns[TableColumnNamesRightsSpecificAdvanced.RightName],
                dt.Columns[TableColumnNamesRightsSpecificAdvanced.RightExtension]
            };

            //fill group rights
            foreach (DataRow groupRow in dtUserGroupRights.Rows)
            {
                dt.Rows.Add(groupRow[TableColumnNamesRightsSpecific.RightId],
                    groupRow[TableColumnNamesRightsSpecific.RightName],
                    groupRow[TableColumnNamesRightsSpecific.RightExtension],
                    -1,
                    groupRow[TableColumnNamesRightsSpecific.TheRight],
                    true);
            }

            //copy user rights
            foreach (DataRow userRow in dtUserRights.Rows)
            {
                var id = new object[2];
                id[0] = userRow[TableColumnNamesRightsSpecific.RightName];
                id[1] = userRow[TableColumnNamesRightsSpecific.RightExtension];
                if (dt.Rows.Find(id) != null)
                {
                    //found update with user values
                    dt.Rows.Find(id)[TableColumnNamesRightsSpecificAdvanced.RightUserValue] =
                        userRow[TableColumnNamesRightsSpecific.TheRight];
                    dt.Rows.Find(id)[TableColumnNamesRightsSpecificAdvanced.Inherit] = false;
                }
                else
                {
                    id = new object[2];
                    id[0] = userRow[TableColumnNamesRightsSpecific.RightName];
                    id[1] = "CHM";

                    dt.Rows.Add(userRow[TableColumnNamesRightsSpecific.RightId],
                        userRow[TableColumnNamesRightsSpecific.RightName],
                        userRow[TableColumnNamesRightsSpecific.RightExtension],
                        userRow[TableColumnNamesRightsSpecific.TheRight],
                        dt.Rows.Find(id)?[TableColumnNamesRightsSpecificAdvanced.RightGroupValue] ?? 0,
                        false);
                }
            }
            return dt;
        }

        /// <summary>
        /// Gets a DataTable with the group rights.
        /// </summary>
        /// <param name="lGroupId">Group Identifier.</param>
        /// <returns>A DataTable with the group rights.</returns>
        public DataTable GetGroupRights(long lGroupId)
        {
            return _persistent.GetGroupRights(lGroupId);
        }

        /// <summary>
        /// Gets a DataTable with an invalid password.
        /// </summary>
        /// <returns>An invalid password.</returns>
        public DataTable GetInvalidPassword(string sPasswordClear)
        {
            return _persistent.GetInvalidPassword(sPasswordClear);
        }

        /// <summary>
        /// Gets a DataTable of a chamber.
        /// </summary>
        /// <returns>A DataTable of a chamber.</returns>
        public DataTable GetChamber(int iExternalId)
        {
            return _persistent.GetChamber(iExternalId);
        }

        /// <summary>
        /// Gets an empty table with the columns for users with rights related to chambers
        /// </summary>
        /// <param name="lChamberId">The id of the chamber the user is assigned to</param>
        /// <returns>An empty table with a user name column and one column per chamber right</returns>
        public DataTable GetChamberUserRights(long lChamberId)
        {
            var chamberRights = new GroupRightsChamber();
            return new DataTable
            {
                Columns =
                {
                    {TableColumnNamesUsers.UserName, typeof (string)},
                    {chamberRights.ChangeChamberConfiguration.Name, typeof (bool)},
                    {chamberRights.ChangeValues.Name, typeof (bool)},
                    {chamberRights.StartPrograms.Name, typeof (bool)},
                    {chamberRights.EditPrograms.Name, typeof (bool)},
                    {chamberRights.QuitErrors.Name, typeof (bool)},
                    {chamberRights.ChangeAlarmsWarnings.Name, typeof (bool)},
                    {chamberRights.DownloadPrograms.Name, typeof (bool)},
                    {chamberRights.ArchivingData.Name, typeof (bool)},
                    {chamberRights.UseScheduler.Name, typeof (bool)},
                    {chamberRights.ReadProcessData.Name, typeof (bool)}
                }
            };
        }
        #endregion Get single entities

        #region Set



        /// <summary>
        /// Sets the serial number and checksum value to check if the manipulation occured.
        /// </summary>
        /// <param name="serial">a string that contains the serial number</param>
        /// <param name="checksum">a string that contains the checksum value</param>
        /// <returns>
        /// Returns a <see cref="Return" /> value which indicates whether the setting was successfull
        /// or not.
        /// </returns>
        internal Return<long> SetMmanipulation(string serial, string checksum)
        {
            try
            {
                DataTable dt = _persistent.GetMmanipulation();
                dt.TableName = TableColumnNamesManipulation.TableName;

                if (object.Equals(dt.Rows[0][TableColumnNamesManipulation.SerialNr], "0") && object.Equals(dt.Rows[0][TableColumnNamesManipulation.ChecksumValue],"0"))
                {
                    dt.Rows[0][TableColumnNamesManipulation.SerialNr] = serial;
                    dt.Rows[0][TableColumnNamesManipulation.ChecksumValue] = checksum;

                    return _persistent.Set(dt, "1=1");
                }
                else
                    return new Return<long>(false, Resources.resAccessDenied);
            }
            catch (Exception ex)
            {
                return new Return<long>(false, ex.Message);
            }
        }



        /// <summary>
        /// Stores the login state and the last login date of the user
        /// in the database.
        /// Only used internally!!!
        /// </summary>
        /// <param name="uUser">gets the user properties</param>
        /// <returns>Returns a Return value which indicates whether the login setting was successfull or
        /// not.</returns>
        public Return<long> SetUserIsLoggedIn(User uUser)
        {
            try
            {
                DataTable dt = _persistent.GetUser(uUser.UserId);
                dt.TableName = TableColumnNamesUsers.TableName;

                if (uUser.UserId == -1)
                {
                    dt.Rows.Add(-1);
                }

                dt.Rows[0][TableColumnNamesUsers.IsLoggedIn] = uUser.IsLoggedIn;

                DateTime dtLastLoginDate = uUser.LastLoginDate;
                if (dtLastLoginDate.Equals(default(DateTime)))
                {
                    dt.Rows[0][TableColumnNamesUsers.LastLoginDate] = DBNull.Value;
                }
                else
                {
                    dt.Rows[0][TableColumnNamesUsers.LastLoginDate] = uUser.LastLoginDate;
                }

                return
                    _persistent.Set(dt, TableColumnNamesUsers.UserId + "=" + uUser.UserId);
            }
            catch (Exception ex)
            {
                return new Return<long>(false, ex.Message);
            }
        }

        /// <summary>
        /// Stores the new user data retrieving from a UserProperties value
        /// in the database and refreshes the change date.
        /// </summary>
        /// <param name="uUser">gets the user properties</param>
        /// <param name="bRefreshChangeDate">whether the change date is refreshed</param>
        /// <returns>Returns an Return value which indicates whether the setting was successfull or not.</returns>
        public Return<long> SetUser(User uUser, bool bRefreshChangeDate = true)
        {
            try
            {
                if (!string.IsNullOrEmpty(uUser.EMail) && !AdditionalFunctions.IsEmailValid(uUser.EMail).Successful)
                {
                    return new Return<long>(false, Resources.resEmailIsNotValid, -1);
                }

                //Check if user validity is valid
                if (uUser.IsActiveForDefiniteTime)
                {
                    if (uUser.ActiveDayStart > uUser.ActiveDayEnd)
                    {
                        return new Return<long>(false, Resources.resActivePeriodNotValid, -1);
                    }
                }

                //Check if user validity is valid
                if (uUser.IsInactiveForDefiniteTime)
                {
                    if (uUser.InactiveDayStart > uUser.InactiveDayEnd)
                    {
                        return new Return<long>(false, Resources.resInactivePeriodNotValid, -1);
                    }
                }

                DateTime dtNow = DateTime.Now;
                DataTable dt = _persistent.GetUser(uUser.UserId);
                dt.TableName = TableColumnNamesUsers.TableName;


                if (uUser.UserId == -1)
                {
                    dt.Rows.Add(-1);
                }

                if (!uUser.UserId.Equals(-1))
                {
                    dt.Rows[0][TableColumnNamesUsers.UserId] = uUser.UserId;
                }

                if (!(uUser.SettingsId.Equals(-1)))
                {
                    dt.Rows[0][TableColumnNamesUsers.SettingsId] = uUser.SettingsId;
                }

                dt.Rows[0][TableColumnNamesUsers.GroupId] = uUser.GroupId;

                //Apply changes to user if not system user
                if (!IsUserSystem(uUser.UserId))
                {
                    dt.Rows[0][TableColumnNamesUsers.UserName] = uUser.UserName;
                }
                dt.Rows[0][TableColumnNamesUsers.PersonalId] = uUser.PersonalId;
                dt.Rows[0][TableColumnNamesUsers.FirstName] = uUser.FirstName;
                dt.Rows[0][TableColumnNamesUsers.LastName] = uUser.LastName;
                dt.Rows[0][TableColumnNamesUsers.EMail] = uUser.EMail;


                //Apply changes to user if not system user
                if (!IsUserSystem(uUser.UserId))
                {
                    dt.Rows[0][TableColumnNamesUsers.IsActive] = uUser.IsActive;
                }

                //Apply changes to user if not system user
                if (!IsUserSystem(uUser.UserId))
                {
                    dt.Rows[0][TableColumnNamesUsers.IsActiveForDefiniteTime] = uUser.IsActiveForDefiniteTime;
                }

                if (uUser.IsActiveForDefiniteTime)
                {
                    dt.Rows[0][TableColumnNamesUsers.ActiveDayStart] = uUser.ActiveDayStart;
                    dt.Rows[0][TableColumnNamesUsers.ActiveDayEnd] = new DateTime(uUser.ActiveDayEnd.Year,
                        uUser.ActiveDayEnd.Month,
                        uUser.ActiveDayEnd.Day,
                        23,
                        59,
                        59);
                }
                else
                {
                    dt.Rows[0][TableColumnNamesUsers.ActiveDayStart] = DBNull.Value;
                    dt.Rows[0][TableColumnNamesUsers.ActiveDayEnd] = DBNull.Value;
                }

                //Apply changes to user if not system user
                if (!IsUserSystem(uUser.UserId))
                {
                    dt.Rows[0][TableColumnNamesUsers.IsInactiveForDefiniteTime] = uUser.IsInactiveForDefiniteTime;
                }

                if (uUser.IsInactiveForDefiniteTime)
                {
                    dt.Rows[0][TableColumnNamesUsers.InactiveDayStart] = uUser.InactiveDayStart;
                    dt.Rows[0][TableColumnNamesUsers.InactiveDayEnd] = new DateTime(uUser.InactiveDayEnd.Year,
                        uUser.InactiveDayEnd.Month,
                        uUser.InactiveDayEnd.Day,
                        23,
                        59,
                        59);
                }
                else
                {
                    dt.Rows[0][TableColumnNamesUsers.InactiveDayStart] = DBNull.Value;
                    dt.Rows[0][TableColumnNamesUsers.InactiveDayEnd] = DBNull.Value;
                }

                //Apply changes to user if not system user
                if (!IsUserSystem(uUser.UserId))
                {
                    dt.Rows[0][TableColumnNamesUsers.IsDeleted] = uUser.IsDeleted;
                }

                //Refresh the ChangeDate
                if (bRefreshChangeDate)
                {
                    dt.Rows[0][TableColumnNamesUsers.ChangedDate] = dtNow;
                }
                dt.Rows[0][TableColumnNamesUsers.WrongLoginCounter] = uUser.WrongLoginCounter;
                dt.Rows[0][TableColumnNamesUsers.UserPassword] = uUser.PasswordMd5Hash;
                dt.Rows[0][TableColumnNamesUsers.UserPasswordVisiWin] = uUser.PasswordVisiWinHash;
                dt.Rows[0][TableColumnNamesUsers.UserPasswordWebSeason] = uUser.PasswordWebSeasonHash;
                dt.Rows[0][TableColumnNamesUsers.IfMustChangePassword] = uUser.IfMustChangePassword;
                dt.Rows[0][TableColumnNamesUsers.PasswordChangeDate] = uUser.PasswordChangeDate;

                //Apply changes to user if not system user
                if (!IsUserSystem(uUser.UserId))
                {
                    dt.Rows[0][TableColumnNamesUsers.IsLocked] = uUser.IsLocked;
                }

                //update
                if (!(uUser.UserId == -1))
                {
                    return
                        _persistent.Set(dt, TableColumnNamesUsers.UserId + "=" + uUser.UserId);
                }

                //new user

                dt.Rows[0][TableColumnNamesUsers.IsLoggedIn] = uUser.IsLoggedIn;
                dt.Rows[0][TableColumnNamesUsers.CreatedDate] = dtNow;

                return _persistent.Set(dt, "1=0");
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("UNIQUE"))
                {
                    return new Return<long>(false, Resources.resUserAlreadyExist);
                } //Wrong entries for usernames, keys ...

                return new Return<long>(false, ex.Message);
            }
        }

        /// <summary>
        /// Stores the new group data retrieving from a GroupProperties value
        /// in the database and refreshes the change date.
        /// </summary>
        /// <param name="gGroup">gets the group properties</param>
        /// <returns>Returns an Return value which indicates whether the setting was successfull or not.</returns>
        public Return<long> SetGroup(Group gGroup)
        {
            try
            {
                DateTime dtNow = DateTime.Now;
                DataTable dt = _persistent.GetGroup(gGroup.GroupId);
                dt.TableName = TableColumnNamesGroups.TableName;


                if (gGroup.GroupId == -1)
                {
                    dt.Rows.Add(-1);
                }
                dt.Rows[0][TableColumnNamesGroups.GroupId] = gGroup.GroupId;
                dt.Rows[0][TableColumnNamesGroups.SettingsId] = gGroup.SettingsId;
                dt.Rows[0][TableColumnNamesGroups.GroupName] = gGroup.GroupName;
                dt.Rows[0][TableColumnNamesGroups.IsActive] = gGroup.IsActive;
                dt.Rows[0][TableColumnNamesGroups.IsDeleted] = gGroup.IsDeleted;
                dt.Rows[0][TableColumnNamesGroups.ChangedDate] = dtNow;

                if (gGroup.GroupId == -1)
                {
                    dt.Rows[0][TableColumnNamesGroups.CreatedDate] = dtNow;

                    return _persistent.Set(dt, "1=0");
                }
                return
                    _persistent.Set(dt, TableColumnNamesGroups.GroupId + "=" + gGroup.GroupId);
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("UNIQUE"))
                {
                    return new Return<long>(false, Resources.resGroupAlreadyExist, -1);
                }

                return new Return<long>(false, ex.Message);
            }
        }

        /// <summary>
        /// Stores the user settings retrieving from UserSettings value.
        /// </summary>
        /// <param name="usUserSettings">gets the user setting properties</param>
        /// <returns>
        /// Returns an Return value which indicates whether the settings were successfull or not. Returns
        /// the settings Id.
        /// </returns>
        public Return<long> SetUserSettings(UserSettings usUserSettings)
        {
            try
            {
                //If is System Settings, dont apply changes
                if (usUserSettings.Id > 0 && IsSystemSettings(usUserSettings.Id))
                {
                    return new Return<long>(true, Resources.resUserSystemLimitedChanges);
                }

                DataTable dt = _persistent.GetSettings(usUserSettings.Id);
                dt.TableName = TableColumnNamesSettings.TableName;

                if (usUserSettings.Id == -1)
                {
                    dt.Rows.Add(-1);
                }
                dt.Rows[0][TableColumnNamesSettings.SettingsId] = usUserSettings.Id;
                dt.Rows[0][TableColumnNamesSettings.PasswordLength] = usUserSettings.PasswordLength.InheritFromGroup
                    ? -1
                    : usUserSettings.PasswordLength.Value;
                dt.Rows[0][TableColumnNamesSettings.AutoLogoff] = usUserSettings.AutoLogoff.InheritFromGroup
                    ? -1
                    : usUserSettings.AutoLogoff.Value;
                dt.Rows[0][TableColumnNamesSettings.MaxLogins] = usUserSettings.MaxLogins.InheritFromGroup
                    ? -1
                    : usUserSettings.MaxLogins.Value;
                dt.Rows[0][TableColumnNamesSettings.PasswordValidityDays] =
                    usUserSettings.PasswordValidityDays.InheritFromGroup
                        ? -1
                        : usUserSettings.PasswordValidityDays.Value;
                dt.Rows[0][TableColumnNamesSettings.PasswordChangeRemaining] =
                    usUserSettings.PasswordChangeRemaining.InheritFromGroup
                        ? -1
                        : usUserSettings.PasswordChangeRemaining.Value;

                if (usUserSettings.Id == -1)
                {
                    if (dt.Rows[0].ItemArray.Any(l => Convert.ToInt64(l) > 0))
                    {
                        return
                           _persistent.Set(dt, "1=0");
                    }

                    return new Return<long>(true, 0);
                }

                return
                    _persistent.Set(dt, TableColumnNamesSettings.SettingsId + "=" + usUserSettings.Id);
            }
            catch (Exception ex)
            {
                return new Return<long>(false, ex.Message);
            }
        }

        public Return<long> SetGroupSettings(GroupSettings gsSettings)
        {
            try
            {
                //If is System Settings, dont apply changes
                if (gsSettings.Id > 0 && IsSystemSettings(gsSettings.Id))
                {
                    return new Return<long>(true, Resources.resUserSystemLimitedChanges);
                }

                DataTable
                    dt = _persistent.GetSettings(gsSettings.Id);
                dt.TableName = TableColumnNamesSettings.TableName;

                if (gsSettings.Id == -1)
                {
                    dt.Rows.Add(-1);
                }
                dt.Rows[0][TableColumnNamesSettings.SettingsId] = gsSettings.Id;
                dt.Rows[0][TableColumnNamesSettings.PasswordLength] = gsSettings.PasswordLength.Value;
                dt.Rows[0][TableColumnNamesSettings.AutoLogoff] = gsSettings.AutoLogoff.Value;
                dt.Rows[0][TableColumnNamesSettings.MaxLogins] = gsSettings.MaxLogins.Value;
                dt.Rows[0][TableColumnNamesSettings.PasswordValidityDays] = gsSettings.PasswordValidityDays.Value;
                dt.Rows[0][TableColumnNamesSettings.PasswordChangeRemaining] = gsSettings.PasswordChangeRemaining.Value;

                if (gsSettings.Id == -1)
                {
                    return
                        _persistent.Set(dt, "1=0");
                }

                return
                    _persistent.Set(dt, TableColumnNamesSettings.SettingsId + "=" + gsSettings.Id);
            }
            catch (Exception ex)
            {
                return new Return<long>(false, ex.Message);
            }
        }

        /// <summary>
        /// Stores the user rights retrieving from UserRights value.
        /// </summary>
        /// <param name="ruRights">gets the user rights properties</param>
        /// <returns>Returns an Return value which indicates whether the right were successfull or not.</returns>
        public Return SetUserRights(UserRights ruRights)
        {
            //If is System User, dont apply changes
            if (IsUserSystem(ruRights.UserId))
            {
                return new Return(true, Resources.resUserSystemLimitedChanges);
            }

            try
            {
                DataTable dt = _persistent.GetUserRightConnector(ruRights.UserId);
                dt.TableName = TableColumnNamesUserRightConnector.TableName;
                DataTable dtChanges = dt.Copy();

                //Load changes into new table
                dtChanges.PrimaryKey = new[]
                {
                    dtChanges.Columns[TableColumnNamesUserRightConnector.UserId],
                    dtChanges.Columns[TableColumnNamesUserRightConnector.RightId],
                    dtChanges.Columns[TableColumnNamesUserRightConnector.RightExtension]
                };

                for (int i = 0; i < dtChanges.Rows.Count; i++)
                {
                    dtChanges.Rows[i].Delete();
                }

                if (!(ruRights.SystemRights.LockSimpati.InheritFromGroup))
                {
                    dtChanges.Rows.Add(ruRights.UserId,
                        ruRights.SystemRights.LockSimpati.Id,
                        -2,
                        ruRights.SystemRights.LockSimpati.Value,
                        "BOOL");
                }
                if (!(ruRights.SystemRights.CloseSimpati.InheritFromGroup))
                {
                    dtChanges.Rows.Add(ruRights.UserId,
                        ruRights.SystemRights.CloseSimpati.Id,
                        -2,
                        ruRights.SystemRights.CloseSimpati.Value,
                        "BOOL");
                }
                if (!(ruRights.SystemRights.ChangeSystemConfiguration.InheritFromGroup))
                {
                    dtChanges.Rows.Add(ruRights.UserId,
                        ruRights.SystemRights.ChangeSystemConfiguration.Id,
                        -2,
                        ruRights.SystemRights.ChangeSystemConfiguration.Value,
                        "BOOL");
                }
                if (!(ruRights.SystemRights.ElectronicSignatures.InheritFromGroup))
                {
                    dtChanges.Rows.Add(ruRights.UserId,
                        ruRights.SystemRights.ElectronicSignatures.Id,
                        -2,
                        ruRights.SystemRights.ElectronicSignatures.Value,
                        "BOOL");
                }
                if (!(ruRights.SystemRights.ViewReports.InheritFromGroup))
                {
                    dtChanges.Rows.Add(ruRights.UserId,
                        ruRights.SystemRights.ViewReports.Id,
                        -2,
                        ruRights.SystemRights.ViewReports.Value,
                        "BOOL");
                }
                if (!(ruRights.SystemRights.UseUserManagement.InheritFromGroup))
                {
                    dtChanges.Rows.Add(ruRights.UserId,
                        ruRights.SystemRights.UseUserManagement.Id,
                        -2,
                        ruRights.SystemRights.UseUserManagement.Value,
                        "BOOL");
                }

                //Chamber rights
                foreach (UserRightsChamber rightsChamber in ruRights.ChamberRights)
                {
                    string sChamberId;

                    if (rightsChamber.ExternalId == 0)
                        sChamberId = "CHM";
                    else
                        sChamberId = "CHM#" + rightsChamber.ExternalId;

                    if (!(rightsChamber.ChangeChamberConfiguration.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.ChangeChamberConfiguration.Id,
                            sChamberId,
                            rightsChamber.ChangeChamberConfiguration.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.ChangeValues.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.ChangeValues.Id,
                            sChamberId,
                            rightsChamber.ChangeValues.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.StartPrograms.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.StartPrograms.Id,
                            sChamberId,
                            rightsChamber.StartPrograms.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.EditPrograms.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.EditPrograms.Id,
                            sChamberId,
                            rightsChamber.EditPrograms.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.QuitErrors.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.QuitErrors.Id,
                            sChamberId,
                            rightsChamber.QuitErrors.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.ChangeAlarmsWarnings.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.ChangeAlarmsWarnings.Id,
                            sChamberId,
                            rightsChamber.ChangeAlarmsWarnings.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.DownloadPrograms.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.DownloadPrograms.Id,
                            sChamberId,
                            rightsChamber.DownloadPrograms.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.ArchivingData.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.ArchivingData.Id,
                            sChamberId,
                            rightsChamber.ArchivingData.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.UseScheduler.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.UseScheduler.Id,
                            sChamberId,
                            rightsChamber.UseScheduler.Value,
                            "BOOL");
                    }
                    if (!(rightsChamber.ReadProcessData.InheritFromGroup))
                    {
                        dtChanges.Rows.Add(ruRights.UserId,
                            rightsChamber.ReadProcessData.Id,
                            sChamberId,
                            rightsChamber.ReadProcessData.Value,
                            "BOOL");
                    }
                }

                dt.Merge(dtChanges);

                return _persistent.Set(dt, TableColumnNamesUserRightConnector.UserId + "=" + ruRights.UserId);
            }
            catch (Exception ex)
            {
                return new Return(false, ex.Message);
            }
        }

        /// <summary>
        /// Stores the group rights retrieving from GroupRights value.
        /// </summary>
        /// <param name="rgRights">gets the group rights properties</param>
        /// <returns>Returns an Return value which indicates whether the right were successfull or not.</returns>
        public Return SetGroupRights(GroupRights rgRights)
        {
            try
            {
                DataTable dt = _persistent.GetGroupRightConnector(rgRights.GroupId);
                dt.TableName = TableColumnNamesGroupRightConnector.TableName;
                DataTable dtChanges = dt.Copy();

                //Load changes into new table
                dtChanges.PrimaryKey = new[]
                {
                    dtChanges.Columns[TableColumnNamesGroupRightConnector.GroupId],
                    dtChanges.Columns[TableColumnNamesGroupRightConnector.RightId],
                    dtChanges.Columns[TableColumnNamesGroupRightConnector.RightExtension]
                };

                for (int i = 0; i < dtChanges.Rows.Count; i++)
                {
                    dtChanges.Rows[i].Delete();
                }

                dtChanges.Rows.Add(rgRights.GroupId,
                    rgRights.SystemRights.LockSimpati.Id,
                    "-2",
                    rgRights.SystemRights.LockSimpati.Value,
                    "BOOL");
                dtChanges.Rows.Add(rgRights.GroupId,
                    rgRights.SystemRights.CloseSimpati.Id,
                    "-2",
                    rgRights.SystemRights.CloseSimpati.Value,
                    "BOOL");
                dtChanges.Rows.Add(rgRights.GroupId,
                    rgRights.SystemRights.ChangeSystemConfiguration.Id,
                    "-2",
                    rgRights.SystemRights.ChangeSystemConfiguration.Value,
                    "BOOL");
                dtChanges.Rows.Add(rgRights.GroupId,
                    rgRights.SystemRights.ElectronicSignatures.Id,
                    "-2",
                    rgRights.SystemRights.ElectronicSignatures.Value,
                    "BOOL");
                dtChanges.Rows.Add(rgRights.GroupId,
                    rgRights.SystemRights.ViewReports.Id,
                    "-2",
                    rgRights.SystemRights.ViewReports.Value,
                    "BOOL");
                dtChanges.Rows.Add(rgRights.GroupId,
                    rgRights.SystemRights.UseUserManagement.Id,
                    "-2",
                    rgRights.SystemRights.UseUserManagement.Value,
                    "BOOL");

                foreach (GroupRightsChamber rightsChamber in rgRights.ChamberRights)
                {
                    string sChamberId;

                    if (rightsChamber.ExternalId == 0)
                        sChamberId = "CHM";
                    else
                        sChamberId = "CHM#" + rightsChamber.ExternalId;

                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.ChangeChamberConfiguration.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.ChangeChamberConfiguration.Id,
                            sChamberId,
                            rightsChamber.ChangeChamberConfiguration.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.ChangeValues.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.ChangeValues.Id,
                            sChamberId,
                            rightsChamber.ChangeValues.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.StartPrograms.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.StartPrograms.Id,
                            sChamberId,
                            rightsChamber.StartPrograms.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.EditPrograms.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.EditPrograms.Id,
                            sChamberId,
                            rightsChamber.EditPrograms.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.QuitErrors.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.QuitErrors.Id,
                            sChamberId,
                            rightsChamber.QuitErrors.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.ChangeAlarmsWarnings.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.ChangeAlarmsWarnings.Id,
                            sChamberId,
                            rightsChamber.ChangeAlarmsWarnings.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.DownloadPrograms.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.DownloadPrograms.Id,
                            sChamberId,
                            rightsChamber.DownloadPrograms.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.ArchivingData.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.ArchivingData.Id,
                            sChamberId,
                            rightsChamber.ArchivingData.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.UseScheduler.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.UseScheduler.Id,
                            sChamberId,
                            rightsChamber.UseScheduler.Value,
                            "BOOL");
                    }
                    if ((rightsChamber.ExternalId == 0) ||
                        !(rightsChamber.ReadProcessData.FromAllChamber))
                    {
                        dtChanges.Rows.Add(rgRights.GroupId,
                            rightsChamber.ReadProcessData.Id,
                            sChamberId,
                            rightsChamber.ReadProcessData.Value,
                            "BOOL");
                    }
                }

                dt.Merge(dtChanges);

                return _persistent.Set(dt, TableColumnNamesGroupRightConnector.GroupId + "=" + rgRights.GroupId);
            }
            catch (Exception ex)
            {
                return new Return(false, ex.Message);
            }
        }

        /// <summary>
        /// Stores the old password which is securded by the md5 algorithm retrieving from OldPasswords
        /// value.
        /// </summary>
        /// <param name="opOldPassword">gets the old password</param>
        /// <returns>
        /// Returns an Return value which indicates whether the password were successfull or not.
        /// </returns>
        public Return<long> SetPasswordToOldPasswordList(OldPassword opOldPassword)
        {
            DataTable dt = _persistent.GetPasswordsOld(opOldPassword.UserId);
            dt.TableName = TableColumnNamesOldPasswords.TableName;

            dt.Rows.Add(opOldPassword.UserId, opOldPassword.Md5Hash, DateTime.Now);

            return
                _persistent.Set(dt, TableColumnNamesOldPasswords.UserId + "=" + opOldPassword.UserId);
        }

        /// <summary>
        /// Stores an invalid password, which is clear, retrieving from InvalidPassword value.
        /// </summary>
        /// <param name="upInvalidPassword">gets an invalid password</param>
        /// <returns>
        /// Returns an Return value which indicates whether the password were successfull or not.
        /// </returns>
        public Return<long> SetInvalidPassword(InvalidPassword upInvalidPassword)
        {
            // The stored row is looked up by its id, as its text may be the one that changes.
            DataTable dtAll = _persistent.GetInvalidPasswordAll();
            DataTable dt = dtAll.Clone();
            foreach (DataRow dr in dtAll.Select(TableColumnNamesInvalidPasswords.InvalidPasswordId + "=" + upInvalidPassword.Id)) dt.ImportRow(dr);
            dt.TableName = TableColumnNamesInvalidPasswords.TableName;

            if (upInvalidPassword.Id == -1)
            {
                dt.Rows.Add(-1);
            }
            dt.Rows[0][TableColumnNamesInvalidPasswords.InvalidPasswordId] = upInvalidPassword.Id;
            dt.Rows[0][TableColumnNamesInvalidPasswords.InvalidPasswordClear] = upInvalidPassword.PasswordClear;

            if (upInvalidPassword.Id == -1)
            {
                return _persistent.Set(dt, "1=0");
            }
            return
                _persistent.Set(dt, TableColumnNamesInvalidPasswords.InvalidPasswordId + "=" + upInvalidPassword.Id);
        }

        /// <summary>
        /// Stores an invalid passwords, the collection, retrieving from InvalidPasswordCollection value.
        /// </summary>
        /// <param name="upcInvalidPasswordCollection">gets the invalid passwords collection object</param>
        /// <returns>
        /// Returns an Return value which indicates whether the users was successfull or not.
        /// </returns>
        public Return<long> SetInvalidPasswordsCollection(InvalidPasswordCollection upcInvalidPasswordCollection)
        {
            // Get all
            DataTable dt = _persistent.GetInvalidPasswordAll();
            dt.TableName = TableColumnNamesInvalidPasswords.TableName;
            dt.CaseSensitive = true;
            dt.PrimaryKey = new[] { dt.Columns[TableColumnNamesInvalidPasswords.InvalidPasswordClear] };

            DataTable dtUpdated = dt.Copy();

            //First check if some have to be removed or updated
            foreach (DataRow drInvalidPassword in dtUpdated.Rows)
            {
                var sPasswordClear = (string)drInvalidPassword[TableColumnNamesInvalidPasswords.InvalidPasswordClear];

                //If the passwords collection contains the key, update it
                if (upcInvalidPasswordCollection.Contains(sPasswordClear))
                {
                    drInvalidPassword[TableColumnNamesInvalidPasswords.InvalidPasswordClear] =
                        upcInvalidPasswordCollection[sPasswordClear].PasswordClear;
                }
                else //Delete it from the database
                {
                    drInvalidPassword.Delete();
                }
            }

            //Second add all left, since they don't exist yet
            foreach (InvalidPassword invalidPassword in upcInvalidPasswordCollection)
            {
                if (dtUpdated.Rows.Find(invalidPassword.PasswordClear) == null)
                {
                    dtUpdated.Rows.Add(invalidPassword.Id,
                        invalidPassword.PasswordClear,
                        AdditionalFunctions.ComputeMd5Hash(invalidPassword.PasswordClear),
                        AdditionalFunctions.ComputeVisiWinHash(invalidPassword.PasswordClear));
                }
            }

            return _persistent.Set(dtUpdated, "1=1");
        }

        /// <summary>
        /// Stores the chamber retrieving from ChamberProperties value in the database.
        /// </summary>
        /// <param name="cChamber">gets a chamber</param>
        /// <returns>Returns an Return value which indicates whether the setting was successfull or not.</returns>
        public Return<long> SetChamber(Chamber cChamber)
        {
            // The stored row is looked up by its id, as its external id may be the one that changes.
            DataTable dtAll = _persistent.GetChamberAll();
            DataTable dt = dtAll.Clone();
            foreach (DataRow dr in dtAll.Select(TableColumnNamesChambers.ChamberId + "=" + cChamber.Id)) dt.ImportRow(dr);
            dt.TableName = TableColumnNamesChambers.TableName;

            if (cChamber.Id == -1)
            {
                dt.Rows.Add(-1);
            }
            dt.Rows[0][TableColumnNamesChambers.ChamberId] = cChamber.Id;
            dt.Rows[0][TableColumnNamesChambers.ExternalId] = cChamber.ExternalId;
            dt.Rows[0][TableColumnNamesChambers.ChamberName] = cChamber.Name;
            dt.Rows[0][TableColumnNamesChambers.EnableUrc] = cChamber.EnableUrc;
            dt.Rows[0][TableColumnNamesChambers.SyncUrc] = cChamber.SyncUrc;

            if (cChamber.Id == -1)
            {
                return _persistent.Set(dt, "1=0");
            }
            return
                _persistent.Set(dt, TableColumnNamesChambers.ChamberId + "=" + cChamber.Id);
        }

        /// <summary>
        /// Stores the chambers, the collection, retrieving from ChamberCollection value.
        /// </summary>
        /// <param name="cChambers">gets the chambers collection object</param>
        /// <returns>
        /// Returns an Return value which indicates whether the chamber was successfull or not.
        /// </returns>
        public Return SetChambersCollection(ChamberCollection cChambers)
        {
            // Get all
            DataTable dt = _persistent.GetChamberAll();
            dt.TableName = TableColumnNamesChambers.TableName;
            dt.PrimaryKey = new[] { dt.Columns[TableColumnNamesChambers.ExternalId] };

            DataTable dtUpdated = dt.Copy();

            //First check if some have to be removed or updated
            foreach (DataRow drChamber in dtUpdated.Rows)
            {
                var iExternalId = (int)drChamber[TableColumnNamesChambers.ExternalId];

                //If the chambers collection contains the key, update it
                if (cChambers.Contains(iExternalId))
                {
                    drChamber[TableColumnNamesChambers.ExternalId] = cChambers[iExternalId].ExternalId;
                    drChamber[TableColumnNamesChambers.ChamberName] = cChambers[iExternalId].Name;
                    drChamber[
                        TableColumnNamesChambers.EnableUrc] = cChambers[iExternalId].EnableUrc;
                    drChamber[
                        TableColumnNamesChambers.SyncUrc] = cChambers[iExternalId].SyncUrc;
                }
                else //Delete it from the database
                {
                    drChamber.Delete();
                }
            }

            //Second add all left, since they don't exist yet
            foreach (Chamber chamber in cChambers)
            {
                if (dt.Rows.Find(chamber.ExternalId) == null)
                {
                    dtUpdated.Rows.Add(chamber.Id,
                                        chamber.ExternalId,
                                        chamber.Name,
                                        chamber.EnableUrc,
                        chamber.SyncUrc);
                }
            }

            return _persistent.Set(dtUpdated, "1=1");
        }
        #endregion Set

        #region Is

        public Return IsUserExists(long lUserId)
        {
            try
            {
                if (GetUser(lUserId).Rows.Count > 0)
                {
                    return new Return(true, Resources.resUserAlreadyExist);
                }

                return new Return(false, Resources.resUserNotExist);
            }
            catch (Exception ex)
            {
                return new Return(false, ex.Message);
            }
        }

        public Return IsUserExists(string sUserName)
        {
            try
            {
                if (GetUser(sUserName).Rows.Count > 0)
                {
                    return new Return(true, Resources.resUserAlreadyExist);
                }

                return new Return(false, Resources.resUserNotExist);
            }
            catch (Exception ex)
            {
                return new Return(false, ex.Message);
            }
        }


        /// <summary>
        /// Checks if the System User is given.
        /// </summary>
        public bool IsUserSystem(long lUserId)
        {
            return _iSystemUserList.Any(lId => lUserId == lId);
        }

        /// <summary>
        /// Checks if the settings is System or not.
        /// </summary>
        public bool IsSystemSettings(long lSettingsId)
        {
            return _iSystemUserSettingsList.Any(lId => lSettingsId == lId);
        }

        /// <summary>
        /// Checks if the password is complex enough to log in.
        /// The password is checked wether it is a password which the user already used in the past.
        /// If the system is running as part11 it only allows the usage of higly complex passwords.
        /// </summary>
        public Return IsPasswordValid(long lUserId, string sClearPassword)
        {
            Return rIsPasswordValid = IsPasswordValid(sClearPassword);

            if (rIsPasswordValid.Successful && AdditionalFunctions.IsPart11)
            {
                try
                {
                    string sPasswordMd5 = AdditionalFunctions.ComputeMd5Hash(sClearPassword);

                    if (GetPasswordsOld(lUserId).Rows.Cast<DataRow>().Any(
                        dr => dr[TableColumnNamesOldPasswords.Md5Hash].Equals(sPasswordMd5)))
                    {
                        return new Return(false, Resources.resNewPasswordAlreadyUsedInThePast);
                    }
                }
                catch (Exception ex)
                {
                    return new Return(false, ex.Message);
                }
            }
            else
            {
                return rIsPasswordValid;
            }

            return new Return(true, Resources.resNewPasswordIsValid);
        }

        public Return<int> IsPasswordValid(string sClearPassword)
        {
            var bl = new BusinessLayer();

            if (AdditionalFunctions.IsPart11)
            {
                if (!IsPasswordComplex(sClearPassword))
                {
                    return new Return<int>(false, Resources.resNewPasswordNotComplexEnough, -7);
                }
            }
            else if (sClearPassword.Length < AdditionalFunctions.MinPasswordLenght)
            {
                return new Return<int>(false, Resources.resNewPasswordTooShort, -5);
            }

            try
            {
                if (
                    bl.GetInvalidPasswordAll()
                        .Rows.Cast<DataRow>()
                        .Any(dr => dr[TableColumnNamesInvalidPasswords.InvalidPasswordClear].Equals(sClearPassword)))
                {
                    return new Return<int>(false, Resources.resNewPasswordIsNotAllowed, -6);
                }
            }
            catch (Exception ex)
            {
                return new Return<int>(false, ex.Message, 0);
            }

            return new Return<int>(true, Resources.resNewPasswordIsValid, 1);
        }

        /// <summary>
        /// Checks if the given password is complex enough.
        /// The password needs to contain Non-Alphanums, Uppercase Alphanums,
        /// Lowercase Alphanums and Digits, where at least three of them are needed.
        /// </summary>
        public bool IsPasswordComplex(string sClearPassword)
        {
            var rg =
                new Regex(
                    @"(?=^.{" + AdditionalFunctions.MinPasswordLenght +
                    @",}$)((?=.*\d)(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[^A-Za-z0-9])(?=.*[a-z])|(?=.*[^A-Za-z0-9])(?=.*[A-Z])(?=.*[a-z])|(?=.*\d)(?=.*[A-Z])(?=.*[^A-Za-z0-9]))^.*");

            return rg.IsMatch(sClearPassword);
        }

        public bool IsGroupExist(long lGroupId)
        {
            if (GetGroup(lGroupId).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public bool IsGroupExist(string sGroupName)
        {
            if (GetGroup(sGroupName).Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public bool IsGroupValid(long lGroupId)
        {
            DataRow drGroup = _persistent.GetGroup(lGroupId).Rows[0];

            if (Convert.ToBoolean(drGroup[TableColumnNamesGroups.IsActive].ToString()) &&
                !(Convert.ToBoolean(drGroup[TableColumnNamesGroups.IsDeleted].ToString())))
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}

using System;
using System.Data;
using System.Data.Common;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment
    {

    #region no ref
    /// <summary>
    /// Sql server ce wrapper.
    /// </summary>
    internal class PersistentLayer
        {
        #region Constants

        private const string DB_PROVIDER = "System.Data.SqlServerCe.4.0"; 
        private const string S_QUERRY_GET_IDENTITY = "Select @@Identity";
        private const string S_PARAMETER_VALUE = "@value";

        #endregion

        #region Variables

        /// <summary>
        /// This field is static, so each new instance overwrites it for all instances, and the
        /// static helpers read whatever the last constructor set.
        /// </summary>
        private static string _connectionString = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the connection string from the system path and adds missing columns to the database.
        /// </summary>
        public PersistentLayer()
            {
            string sSimpatiPath = SimpatiSys.SystemPath;
            // When the system path is null the connection string keeps its earlier value, which is
            // empty on the first construction; the schema check below then fails when it opens the
            // connection.
            if(sSimpatiPath != null)
                {
                    _connectionString = @"Data Source=" + sSimpatiPath + @"DB\UserManagement.sdf;Encrypt Database=True;Password=DB_PASSWORD_PLACEHOLDER;Persist Security Info=False";
            }

            #region check for new database / update

            // check for web season pin filed
            if (!GetUser("Admin").Columns.Contains(TableColumnNamesUsers.UserPasswordWebSeason))
                {
                // add new filed / column
                Return<int> iret = ExecuteNonQuery("alter Table " + TableColumnNamesUsers.TableName + " add " + TableColumnNamesUsers.UserPasswordWebSeason + " nvarchar(255) default '-1' NOT NULL");
                // check result
                if (!iret.Successful)
                    throw new Exception(iret.Message);
                }  

            #endregion

            }

        #endregion

        #region Functions

        #region Getters

        /// <summary>
        /// Returns a table with all manipulation tables used by UM.
        /// </summary>
        /// <returns> A data table. </returns>
        internal DataTable GetMmanipulation()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesManipulation.TableName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        #region Users

        /// <summary>
        /// Returns a table with all users.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetUsersAll()
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "ORDER BY " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the users users that are undeleted.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetUsersUndeleted()
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsDeleted + " = 'false' AND " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the users users that are in mode logged in.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetUsersLoggedIn()
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsLoggedIn + " = 'true' AND " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsActive + " = 'true' AND " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsLocked + " = 'false' AND " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the users users that are in mode locked.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetUsersLocked()
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsLocked + " = 'true' AND " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the users users that are set to active.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetUsersActive()
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsActive + " = 'true' AND " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the users users that are set to inactive.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetUsersInactive()
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsActive + " = 'false' AND " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the users users that are set to deleted.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetUsersDeleted()
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.IsDeleted + " = 'true' " +
                "ORDER BY " + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        #endregion

        #region Groups

        /// <summary>
        /// Returns a table with all groups.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetGroupsAll()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "ORDER BY " + TableColumnNamesGroups.GroupName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the groups that are undeleted.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetGroupsUndeleted()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "WHERE " + TableColumnNamesGroups.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesGroups.GroupName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the active groups.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetGroupsActive()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "WHERE " + TableColumnNamesGroups.IsActive + " = 'true' AND " +
                TableColumnNamesGroups.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesGroups.GroupName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the inactive groups.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetGroupsInactive()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "WHERE " + TableColumnNamesGroups.IsActive + " = 'false' AND " +
                TableColumnNamesGroups.IsDeleted + " = 'false' " +
                "ORDER BY " + TableColumnNamesGroups.GroupName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        /// <summary>
        /// Returns a table with the deleted groups.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetGroupsDeleted()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "WHERE " + TableColumnNamesGroups.IsDeleted + " = 'true' " +
                "ORDER BY " + TableColumnNamesGroups.GroupName;
            #endregion

            return Get(sQuerry).Tables[0]; // return data table
            }

        #endregion

        #region Rights

        /// <summary>
        /// Returns a table with all rights. 
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetRightAll()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesRights.TableName;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        #endregion

        #region Invalid passwords

        /// <summary>
        /// Returns a table with all invalid passwords.
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetInvalidPasswordAll()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesInvalidPasswords.TableName + " " +
                "ORDER BY " + TableColumnNamesInvalidPasswords.InvalidPasswordClear;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        #endregion

        #region Clean project view

        /// <summary>
        /// Returns a table with all defined chambers. 
        /// </summary>
        /// <returns> A data table. </returns>
        public DataTable GetChamberAll()
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesChambers.TableName;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        #endregion

        #endregion

        #region Getters for single users

        /// <summary>
        /// Returns a table with the id of the user.
        /// </summary>
        /// <param name="sUserName"> Username as string. </param>
        /// <returns> A data table. </returns>
        public DataTable GetUserId(String sUserName)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "WHERE (" + TableColumnNamesUsers.UserName + " = " + S_PARAMETER_VALUE + ")";
            #endregion

            // Null is replaced by an empty string so a parameter is always added and @value is
            // bound; an empty name simply matches no rows.
            return Get(sQuerry, sUserName ?? string.Empty).Tables[0];
            }

        /// <summary>
        /// Returns a table with the specified user.
        /// </summary>
        /// <param name="lUserId"> Used id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetUser(long lUserId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE (" + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserId + " = " + lUserId.ToString() + ")";
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns a table with the specified user.
        /// </summary>
        /// <param name="sUserName"> User name as string. </param>
        /// <returns> A data table. </returns>
        public DataTable GetUser(String sUserName)
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.TableName + ".*, " + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupName + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesGroups.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " = " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " " +
                "WHERE (" + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserName + " = " + S_PARAMETER_VALUE + ")";
            #endregion

            return Get(sQuerry, sUserName ?? string.Empty).Tables[0];
            }

        /// <summary>
        /// Returns a table with all users of a specific group.
        /// </summary>
        /// <param name="lGroupId"> Group id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetUsers(long lGroupId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "WHERE " + TableColumnNamesUsers.GroupId + " = " + lGroupId.ToString() + " " +
                "ORDER BY " + TableColumnNamesUsers.UserName;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns a long with the group id of specific use.
        /// </summary>
        /// <param name="lUserId"> User id as long. </param>
        /// <returns> The group id, -1 if the user was not found. </returns>
        public Int64 GetGroupId(Int64 lUserId)
            {
            // -1 is returned when no user has this id.
            long lGroupId = (-1);

            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesUsers.GroupId + " " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "WHERE (" + TableColumnNamesUsers.UserId + " = " + lUserId.ToString() + ")";
            #endregion

            // The query runs twice, once for the count and once for the value. The cast expects
            // the column to be Int64 and not DBNull.
            if(Get(sQuerry).Tables[0].Rows.Count > 0)
                {
                // Uses the second run of the query; a row removed between the two runs throws
                // IndexOutOfRange here.
                lGroupId = (long)Get(sQuerry).Tables[0].Rows[0][TableColumnNamesUsers.GroupId];
                }

            return lGroupId;
            }

        #endregion

        #region Getters for single groups

        /// <summary>
        /// Returns a table with the specified group.
        /// </summary>
        /// <param name="lGroupId"> Group id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetGroup(long lGroupId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "WHERE (" + TableColumnNamesGroups.GroupId + " = " + lGroupId.ToString() + ")";
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns a table with the specified group.
        /// </summary>
        /// <param name="sGroupName"> Group name as string. </param>
        /// <returns> A data table. </returns>
        public DataTable GetGroup(string sGroupName)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "WHERE (" + TableColumnNamesGroups.GroupName + " = " + S_PARAMETER_VALUE + ")";
            #endregion

            return Get(sQuerry, sGroupName ?? string.Empty).Tables[0];
            }

        #endregion

        #region Getters

        /// <summary>
        /// Return users passwords that are marked as old.
        /// </summary>
        /// <param name="lUserId"> User id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetPasswordsOld(long lUserId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesOldPasswords.TableName + " " +
                "WHERE (" + TableColumnNamesOldPasswords.UserId + " = " + lUserId.ToString() + ")";
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the specified settings. 
        /// </summary>
        /// <param name="lSettingId"> Setting id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetSettings(long lSettingId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                " FROM " + TableColumnNamesSettings.TableName + " " +
                "WHERE (" + TableColumnNamesSettings.SettingsId + " = " + lSettingId.ToString() + ")";
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the specified settings. 
        /// </summary>
        /// <param name="lUserId"> User id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetUserSettings(long lUserId)
            {
            #region SQL querry
            // Only the settings columns are returned; a user with no settings row gives an empty
            // table.
            String sQuerry =
                "SELECT " + TableColumnNamesSettings.TableName + ".* " +
                "FROM " + TableColumnNamesUsers.TableName + " " +
                "INNER JOIN " + TableColumnNamesSettings.TableName + " ON " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.SettingsId + " = " +
                TableColumnNamesSettings.TableName + "." + TableColumnNamesSettings.SettingsId + " " +
                "WHERE (" + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserId + " = " + lUserId.ToString() + ")";
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the specified settings. 
        /// </summary>
        /// <param name="lUserId"> User id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetUserGroupSettings(long lUserId)
            {
            #region SQL querry
            // The settings come from the user's group, not from the user's own settings id; a user
            // without a group returns no rows.
            String sQuerry =
                "SELECT " + TableColumnNamesSettings.TableName + ".* " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "INNER JOIN " + TableColumnNamesUsers.TableName + " ON " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " = " +
                TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.GroupId + " " +
                "INNER JOIN " + TableColumnNamesSettings.TableName + " ON " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.SettingsId + " = " +
                TableColumnNamesSettings.TableName + "." + TableColumnNamesSettings.SettingsId + " " +
                "WHERE (" + TableColumnNamesUsers.TableName + "." + TableColumnNamesUsers.UserId + " = " + lUserId.ToString() + ")";
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the specified settings. 
        /// </summary>
        /// <param name="lGroupId"> Group id as long. </param>
        /// <returns> A data table. </returns>
        public DataTable GetGroupSettings(long lGroupId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesSettings.TableName + ".* " +
                "FROM " + TableColumnNamesGroups.TableName + " " +
                "INNER JOIN " + TableColumnNamesSettings.TableName + " ON " +
                TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.SettingsId + " = " +
                TableColumnNamesSettings.TableName + "." + TableColumnNamesSettings.SettingsId + " " +
                "WHERE (" + TableColumnNamesGroups.TableName + "." + TableColumnNamesGroups.GroupId + " = " + lGroupId.ToString() + ")";
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the user right connector table for the given user identifier.
        /// </summary>
        /// <param name="lUserId">The user identifier.</param>
        /// <returns>A data table.</returns>
        public DataTable GetUserRightConnector(long lUserId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesUserRightConnector.TableName + " " +
                "WHERE (" + TableColumnNamesUserRightConnector.UserId + " = '" + lUserId.ToString() + "') " +
                "ORDER BY " + TableColumnNamesUserRightConnector.TableName + "." + TableColumnNamesUserRightConnector.RightExtension;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the group right connector table for the given group identifier.
        /// </summary>
        /// <param name="lGroupId">The group identifier.</param>
        /// <returns>A data table.</returns>
        public DataTable GetGroupRightConnector(long lGroupId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesGroupRightConnector.TableName + " " +
                "WHERE (" + TableColumnNamesGroupRightConnector.GroupId + " = '" + lGroupId.ToString() + "') " +
                "ORDER BY " + TableColumnNamesGroupRightConnector.TableName + "." + TableColumnNamesGroupRightConnector.RightExtension;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the user rights for the given user identifier.
        /// </summary>
        /// <param name="lUserId">The user identifier.</param>
        /// <returns>A data table.</returns>
        public DataTable GetUserRights(long lUserId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesRights.RightName + ", " + TableColumnNamesRights.TableName + "." + TableColumnNamesRights.RightId + ", " +
                TableColumnNamesUserRightConnector.RightExtension + ", " + TableColumnNamesUserRightConnector.TheRight + " " +
                "FROM " + TableColumnNamesUserRightConnector.TableName + " " +
                "INNER JOIN " + TableColumnNamesRights.TableName + " ON " +
                TableColumnNamesUserRightConnector.TableName + "." + TableColumnNamesUserRightConnector.RightId + " = " +
                TableColumnNamesRights.TableName + "." + TableColumnNamesRights.RightId + " " +
                "WHERE (" + TableColumnNamesUserRightConnector.UserId + " = " + lUserId.ToString() + ") " +
                "ORDER BY " + TableColumnNamesUserRightConnector.TableName + "." + TableColumnNamesUserRightConnector.RightExtension;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the group rights for the given group identifier.
        /// </summary>
        /// <param name="lGroupId">The group identifier.</param>
        /// <returns>A data table.</returns>
        public DataTable GetGroupRights(long lGroupId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT " + TableColumnNamesRights.RightName + ", " + TableColumnNamesRights.TableName + "." + TableColumnNamesRights.RightId + ", " +
                TableColumnNamesGroupRightConnector.RightExtension + ", " + TableColumnNamesGroupRightConnector.TheRight + " " +
                "FROM " + TableColumnNamesGroupRightConnector.TableName + " " +
                "INNER JOIN " + TableColumnNamesRights.TableName + " ON " +
                TableColumnNamesGroupRightConnector.TableName + "." + TableColumnNamesGroupRightConnector.RightId + " = " +
                TableColumnNamesRights.TableName + "." + TableColumnNamesRights.RightId + " " +
                "WHERE (" + TableColumnNamesGroupRightConnector.GroupId + " = " + lGroupId.ToString() + ") " +
                "ORDER BY " + TableColumnNamesGroupRightConnector.TableName + "." + TableColumnNamesGroupRightConnector.RightExtension;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        /// <summary>
        /// Returns the users group rights for the given user identifier.
        /// </summary>
        /// <param name="lUserId">The user identifier.</param>
        /// <returns>A data table.</returns>
        public DataTable GetUserGroupRights(long lUserId)
            {
            // An unknown user gives group id -1, which normally yields an empty rights table.
            return(GetGroupRights(GetGroupId(lUserId)));
            }

        /// <summary>
        /// Returns the invalid password table for the given password.
        /// </summary>
        /// <param name="sPasswordClear">The clear password.</param>
        /// <returns>A data table for the given password.</returns>
        public DataTable GetInvalidPassword(string sPasswordClear)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesInvalidPasswords.TableName + " " +
                "WHERE (" + TableColumnNamesInvalidPasswords.InvalidPasswordClear + " = " + S_PARAMETER_VALUE + ") " +
                "ORDER BY " + TableColumnNamesInvalidPasswords.InvalidPasswordClear;
            #endregion

            // The password is matched as plain text through @value; null is treated as empty.
            return Get(sQuerry, sPasswordClear ?? string.Empty).Tables[0];
            }

        /// <summary>
        /// Returns a table with the requested chamber.
        /// </summary>
        /// <param name="iExternalId"> External id as in 'Sila'. </param>
        /// <returns> A data table. </returns>
        public DataTable GetChamber(int iExternalId)
            {
            #region SQL querry
            String sQuerry =
                "SELECT * " +
                "FROM " + TableColumnNamesChambers.TableName + " " +
                "WHERE (" + TableColumnNamesChambers.ExternalId + " = " + iExternalId.ToString() + ") " +
                "ORDER BY " + TableColumnNamesChambers.ExternalId;
            #endregion

            return Get(sQuerry).Tables[0];
            }

        #endregion

        #region Databe handling

        /// <summary>
        /// Retrieves the table.
        /// </summary>
        /// <param name="sQuerry">Querry to create the requested data table.</param>
        /// <param name="sParameterValue">Optional value for the querry parameter.</param>
        /// <returns>The data table.</returns>
        private static DataSet Get(string sQuerry, string sParameterValue = null)
            {
            DataSet dtsTable = new DataSet();

            DbProviderFactory dbProviderFactory = DbProviderFactories.GetFactory(DB_PROVIDER);

            DbConnection dbConnection = dbProviderFactory.CreateConnection();
            if (dbConnection != null) dbConnection.ConnectionString = _connectionString;

            DbCommand dbCommand = dbProviderFactory.CreateCommand();
            if(dbCommand != null)
                {
                    dbCommand.Connection = dbConnection;
                dbCommand.CommandText = sQuerry;
                // A null value adds no parameter; a query that contains @value then fails at
                // execution. That is why the callers pass string.Empty for null.
                if (sParameterValue != null)
                    {
                    DbParameter dbParameter = dbCommand.CreateParameter();
                    dbParameter.ParameterName = S_PARAMETER_VALUE;
                    dbParameter.Value = sParameterValue;
                    dbCommand.Parameters.Add(dbParameter);
                    }
                }

            DbDataAdapter dbDataAdapter = dbProviderFactory.CreateDataAdapter();
            if (dbDataAdapter != null)
                    {
                dbDataAdapter.SelectCommand = dbCommand;
                // The adapter is opened explicitly so that Close always matches, also when Fill
                // throws.
                if (dbConnection != null) dbConnection.Open();
                try
                    {
                    dbDataAdapter.Fill(dtsTable);
                    }
                finally
                    {
                    if (dbConnection != null) dbConnection.Close();
                    }
                    }

            if (dbConnection != null) dbConnection.Close();

            // The DataSet holds one table per result set; callers read only Tables[0].
            return dtsTable;
            }

        /// <summary>
        /// Sets the table with the given key.
        /// </summary>
        /// <param name="dtNewTable">The temp new table.</param>
        /// <param name="sConditon">The condition for the data table</param>
        /// <returns>The new row id.</returns>
        public Return<Int64> Set(DataTable dtNewTable, string sConditon)
            {
            #region SQL select for table...
            // The table name must match a real database table, and the condition is inserted as
            // raw SQL text. The select fixes the schema the command builder works from; an empty
            // condition yields "WHERE ()", which is not valid SQL.
            string sQuerry = "SELECT * FROM " + dtNewTable.TableName + " WHERE (" + sConditon + ")";
            #endregion

            DbProviderFactory dbProviderFactory = DbProviderFactories.GetFactory(DB_PROVIDER);

            DbConnection dbConnection = dbProviderFactory.CreateConnection();
            if (dbConnection != null) dbConnection.ConnectionString = _connectionString;

            DbCommand dbCommand = dbProviderFactory.CreateCommand();
            if (dbCommand != null)
                {
                    dbCommand.Connection = dbConnection;
                dbCommand.CommandText = sQuerry;
                }

            DbDataAdapter dbDataAdapter = dbProviderFactory.CreateDataAdapter();
            if (dbDataAdapter != null) dbDataAdapter.SelectCommand = dbCommand;

            DbCommandBuilder dbCommandBuilder = dbProviderFactory.CreateCommandBuilder();
            if (dbCommandBuilder != null) dbCommandBuilder.DataAdapter = dbDataAdapter;

            int iRowsAffected = -1;
            try
                {
                if (dbConnection != null) dbConnection.Open();
                

                // Update lets the command builder generate the INSERT, UPDATE and DELETE
                // statements from the select below. The row states of the passed table decide
                // which statements run, so rows must come from a matching select or be newly
                // added.
                if (dbDataAdapter != null) iRowsAffected = dbDataAdapter.Update(dtNewTable);

                // A key is only reported when exactly one row changed. With two or more changed
                // rows, or none, the call still counts as successful but returns -1 as the key.
                if ((iRowsAffected == 1) && (dtNewTable.Rows.Count > 0))
                    {
                    // Assumes the key is the first column and is Int64; any other layout or type
                    // throws an InvalidCastException, which the catch below turns into a failed
                    // result. Only the first row is read, so this path is meant for a table that
                    // holds a single row.
                    long lTableKey = (System.Int64)dtNewTable.Rows[0][0];  

                    // -1 marks a row inserted without a real key. @@Identity is then read on the
                    // same open connection, because the value is tied to that connection and a new
                    // one would not see the insert.
                    if(lTableKey == -1)
                        {
                        if (dbCommand != null)
                            {
                            dbCommand.CommandText = S_QUERRY_GET_IDENTITY;
                            lTableKey = Convert.ToInt64(dbCommand.ExecuteScalar());
                            }
                        }

                    return new Return<long>(true, "Affected rows: " + iRowsAffected.ToString(), lTableKey);                    
                    }
                else
                    return new Return<long>(true, "Affected rows: " + iRowsAffected.ToString(), -1);
                
                }
            catch(Exception ex_)
                {
                return new Return<long>(false, ex_.Message, -1);
                }
            finally
                {
                if (dbConnection != null) dbConnection.Close();
                }
            }

        /// <summary>
        /// Executes an sql querry.
        /// </summary>
        /// <param name="sQuerry">The querry.</param>
        /// <returns>The return of the operation.</returns>
        private static Return<int> ExecuteNonQuery(string sQuerry)
            {
            DbProviderFactory dbProviderFactory = DbProviderFactories.GetFactory(DB_PROVIDER);

            DbConnection dbConnection = dbProviderFactory.CreateConnection();
            if (dbConnection != null) dbConnection.ConnectionString = _connectionString;

            try
                {
                DbCommand dbCommand = dbProviderFactory.CreateCommand();
                if (dbCommand != null)
                    {
                            dbCommand.Connection = dbConnection;
                    dbCommand.CommandText = sQuerry;
                            if (dbConnection != null) dbConnection.Open();

                    // Success carries the affected row count; for ALTER TABLE this count is not
                    // meaningful.
                    return new Return<int>(true, dbCommand.ExecuteNonQuery());
                    }
                }
            catch(Exception ex_)
                    {
                // -2 marks an exception, so it is distinguishable from -1, which marks a command
                // that could not be created.
                return new Return<int>(false, ex_.Message, (-2));
                    }
            finally
                    {
                if (dbConnection != null) dbConnection.Close();
                    }

            // Only reached when the factory returned no command; the finally block has still
            // closed the connection.
            return new Return<int>(false, "", (-1));
            }

        #endregion

        #endregion

        }
    #endregion
    }

/*
 * Group loads one user group row by id or by name, together with its settings and rights objects,
 * and saves all three back. SetGroup checks that the group is not deleted, has a name and does not
 * take another group's name. It saves settings first to learn a new settings id, then the group,
 * then the rights, after copying a new group id into Rights. After a successful save, SetGroup and
 * SetDeleted both start background threads that rewrite the VisiWin and WebSeason rights files for
 * every chamber.
 */
using System;
using System.Data;
using System.Threading;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Settings;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {

    public class Group {
        readonly BusinessLayer _business = new BusinessLayer();

        #region Properties

        public long GroupId { get; private set; }

        public String GroupName { get; set; }

        public long SettingsId { get; private set; }

        public Boolean IsActive { get; set; }

        public Boolean IsDeleted { get; private set; }

        public DateTime CreatedDate { get; private set; }

        public DateTime ChangedDate { get; private set; }

        public GroupSettings Settings { get; set; }

        public GroupRights Rights { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Ids of -1 mark a group and settings that are not yet saved; SetGroup takes new ids only
        /// while they are -1.
        /// </summary>
        public Group() {
            GroupId = -1;
            GroupName = "";
            SettingsId = -1;
            IsActive = true;
            IsDeleted = false;
            Settings = new GroupSettings();
            Rights = new GroupRights();
        }

        /// <summary>
        /// Existence is checked first, so an unknown id throws resGroupNotValid instead of giving
        /// an empty group.
        /// </summary>
        public Group(long lGroupId) {
            if(_business.IsGroupExist(lGroupId)) {
                LoadGroup(_business.GetGroup(lGroupId));
            }
            else {
                throw new Exception(Properties.Resources.resGroupNotValid);
            }
        }

        public Group(String sGroupName) {
            if(_business.IsGroupExist(sGroupName)) {
                LoadGroup(_business.GetGroup(sGroupName));
            }
            else {
                throw new Exception(Properties.Resources.resGroupNotValid);
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Each row overwrites the fields, so the last row wins. Settings and Rights are only
        /// reloaded when GroupId is positive.
        /// </summary>
        private void LoadGroup(DataTable dtGroup) {
            foreach(DataRow drGroup in dtGroup.Rows) {
                GroupId = (long)drGroup[TableColumnNamesGroups.GroupId];
                SettingsId = (long)drGroup[TableColumnNamesGroups.SettingsId];
                GroupName = (string)drGroup[TableColumnNamesGroups.GroupName];
                IsActive = (Boolean)drGroup[TableColumnNamesGroups.IsActive];
                IsDeleted = (Boolean)drGroup[TableColumnNamesGroups.IsDeleted];
                CreatedDate = (DateTime)drGroup[TableColumnNamesGroups.CreatedDate];
                ChangedDate = (DateTime)drGroup[TableColumnNamesGroups.ChangedDate];
            }

            if(GroupId > 0) {
                Settings = new GroupSettings(GroupId);
                Rights = new GroupRights(GroupId);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true for any group with this name, the current group included; unlike SetGroup
        /// it does not compare ids.
        /// </summary>
        public bool IsNewGroupNameExists(String sGroupName)
        {
            if(_business.GetGroup(sGroupName).Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only saved groups can be deleted. IsDeleted is set before the save and stays true in
        /// memory even if the save fails, after which SetGroup refuses changes.
        /// </summary>
        public Boolean SetDeleted() {
            if(GroupId > 0) {
                IsDeleted = true;

                if(_business.SetGroup(this).Successful) {
                    // The threads run in the background: the method returns before the files are
                    // written, and errors in them do not reach the caller.
                    new Thread(() => new ExportToVisiWin().ExportRightsFile()).Start();
                    new Thread(() => new ExportToWebSeason().ExportRightsFile()).Start();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Updating and adding of a group.
        /// </summary>
        public Return SetGroup() {
            if(IsDeleted) {
                return new Return(false, Properties.Resources.resGroupIsDeleted + Properties.Resources.newLine + Properties.Resources.resChangesNotPossible);
            }
            if(String.IsNullOrEmpty(GroupName)) {
                return new Return(false, Properties.Resources.resGroupMustNotBeEmpty);
            }

            // Looks up the name so the check below can see whether another group already uses it.
            var returnSelecting = _business.GetGroup(GroupName);
            // A name that another group already has is rejected, so an existing group can be
            // saved under its own name.
            if(returnSelecting.Rows.Count > 0 && (long)returnSelecting.Rows[0][TableColumnNamesGroups.GroupId] != GroupId) {
                return new Return(false, Properties.Resources.resGroupAlreadyExist);
            }

            // Settings are saved before the group, and a new SettingsId is adopted only when it
            // was -1 and the returned id is positive.
            var returnSettings = Settings.SetSettings();
            if(SettingsId.Equals(-1) && returnSettings.Successful && returnSettings.Data > 0) {
                SettingsId = returnSettings.Data;
            }

            var returnGroup = _business.SetGroup(this);
            if(GroupId.Equals(-1) && returnGroup.Successful && returnGroup.Data > 0) {
                GroupId = returnGroup.Data;
                // Rights must carry the new group id before SetRights runs, or the rights would be
                // saved under -1.
                Rights.GroupId = returnGroup.Data;
            }
            // Rights are saved even if the settings or group save failed; only the combined result
            // decides success.
            var returnRights = Rights.SetRights();

            if(returnSettings.Successful && returnGroup.Successful && returnRights.Successful) {
                // Reloading refreshes fields that have no public setter, such as CreatedDate and
                // ChangedDate, from the stored row.
                LoadGroup(_business.GetGroup(GroupId));
                new Thread(() => new ExportToVisiWin().ExportRightsFile()).Start();
                new Thread(() => new ExportToWebSeason().ExportRightsFile()).Start();
                // Messages are joined in the order group, settings, rights in both branches.
                return new Return(true, returnGroup.Message + Properties.Resources.newLine + returnSettings.Message + Properties.Resources.newLine + returnRights.Message);
            }
            else {
                return new Return(false, returnGroup.Message + Properties.Resources.newLine + returnSettings.Message + Properties.Resources.newLine + returnRights.Message);
            }

        }
        #endregion
    }
}

/*
 * Keeps one UserRightsChamber per chamber, keyed by ExternalId, with the key-0 entry added by the
 * constructor standing for all chambers. Items with a positive id take key 0's current values as
 * their InheritedValue, and their own Value is left untouched.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// Collection of user rights for one or several chamber.
    /// </summary>
    public class UserRightsChamberCollection : System.Collections.ObjectModel.KeyedCollection<int, UserRightsChamber>
    {
        #region P R O P E R T I E S

        /// <summary>  
        /// Get the <see cref="UserRightsChamber"/> for "all chamber".
        /// </summary>
        public UserRightsChamber RightsForAllChambers
        {
            // Looked up by key 0, not by position.
            get { return this[0]; }
        }

        #endregion //PROPERTIES


        protected override int GetKeyForItem(UserRightsChamber rucRightsUserChamber)
        {
            // The base collection calls this whenever it needs an item's key, including on Add.
            // Key 0 is skipped so the constructor can add it before this[0] exists. A positive id
            // needs the key-0 entry present, or the lookup throws KeyNotFoundException.
            if (rucRightsUserChamber.ExternalId > 0)
            {
                rucRightsUserChamber.ChangeChamberConfiguration.InheritedValue = this[0].ChangeChamberConfiguration.Value;
                rucRightsUserChamber.ChangeValues.InheritedValue = this[0].ChangeValues.Value;
                rucRightsUserChamber.StartPrograms.InheritedValue = this[0].StartPrograms.Value;
                rucRightsUserChamber.EditPrograms.InheritedValue = this[0].EditPrograms.Value;
                rucRightsUserChamber.QuitErrors.InheritedValue = this[0].QuitErrors.Value;
                rucRightsUserChamber.ChangeAlarmsWarnings.InheritedValue = this[0].ChangeAlarmsWarnings.Value;
                rucRightsUserChamber.DownloadPrograms.InheritedValue = this[0].DownloadPrograms.Value;
                rucRightsUserChamber.ArchivingData.InheritedValue = this[0].ArchivingData.Value;
                rucRightsUserChamber.UseScheduler.InheritedValue = this[0].UseScheduler.Value;
                rucRightsUserChamber.ReadProcessData.InheritedValue = this[0].ReadProcessData.Value;
            }
            return rucRightsUserChamber.ExternalId;
        }

        /// <summary>  
        /// Creates a new instance of the <see cref="UserRightsChamberCollection"/> class.
        /// </summary>
        public UserRightsChamberCollection()
        {
            // This key-0 entry must be in place before any item with a positive id is added.
            UserRightsChamber ucrChamberRights = new UserRightsChamber();
            ucrChamberRights.ExternalId = 0;
            this.Add(ucrChamberRights);
        }
    }

}

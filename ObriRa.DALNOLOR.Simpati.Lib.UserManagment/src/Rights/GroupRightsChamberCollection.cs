/*
 * Keeps one GroupRightsChamber per chamber, keyed by ExternalId, with the entry under key 0
 * standing for all chambers. The constructor adds that key-0 entry first. After that, whenever the
 * collection asks for the key of an item with a positive ExternalId, all ten of its rights are
 * overwritten with key 0's current values, both as Value and as InheritedValue.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// Collection of <see cref="GroupRightsChamber"/> objects.
    /// </summary>
    public class GroupRightsChamberCollection : System.Collections.ObjectModel.KeyedCollection<int, GroupRightsChamber>
    {
        /// <summary>  
        /// Get the <see cref="GroupRightsChamber"/> for "all chamber".
        /// </summary>
        public GroupRightsChamber RightsForAllChambers
        {
            // With an int key, this indexer looks up by key, not by position. It throws
            // KeyNotFoundException if the key-0 entry has been removed.
            get { return this[0]; }
        }

        /// <summary>
        /// The base collection calls this whenever it needs an item's key, including on Add, so the
        /// copy below overwrites any values the caller set on the item beforehand.
        /// </summary>
        protected override int GetKeyForItem(GroupRightsChamber rgcRightsGroupChamber)
        {
            // Key 0 itself is skipped, which lets the constructor add it before this[0] exists.
            // Ids of 0 or below are stored as they are.
            if (rgcRightsGroupChamber.ExternalId > 0)
            {
                rgcRightsGroupChamber.ChangeChamberConfiguration.Value = this[0].ChangeChamberConfiguration.Value;
                rgcRightsGroupChamber.ChangeValues.Value = this[0].ChangeValues.Value;
                rgcRightsGroupChamber.StartPrograms.Value = this[0].StartPrograms.Value;
                rgcRightsGroupChamber.EditPrograms.Value = this[0].EditPrograms.Value;
                rgcRightsGroupChamber.QuitErrors.Value = this[0].QuitErrors.Value;
                rgcRightsGroupChamber.ChangeAlarmsWarnings.Value = this[0].ChangeAlarmsWarnings.Value;
                rgcRightsGroupChamber.DownloadPrograms.Value = this[0].DownloadPrograms.Value;
                rgcRightsGroupChamber.ArchivingData.Value = this[0].ArchivingData.Value;
                rgcRightsGroupChamber.UseScheduler.Value = this[0].UseScheduler.Value;
                rgcRightsGroupChamber.ReadProcessData.Value = this[0].ReadProcessData.Value;
                // InheritedValue takes the all-chambers Value, so it keeps the group-wide setting
                // even after Value is changed for this chamber.
                rgcRightsGroupChamber.ChangeChamberConfiguration.InheritedValue = this[0].ChangeChamberConfiguration.Value;
                rgcRightsGroupChamber.ChangeValues.InheritedValue = this[0].ChangeValues.Value;
                rgcRightsGroupChamber.StartPrograms.InheritedValue = this[0].StartPrograms.Value;
                rgcRightsGroupChamber.EditPrograms.InheritedValue = this[0].EditPrograms.Value;
                rgcRightsGroupChamber.QuitErrors.InheritedValue = this[0].QuitErrors.Value;
                rgcRightsGroupChamber.ChangeAlarmsWarnings.InheritedValue = this[0].ChangeAlarmsWarnings.Value;
                rgcRightsGroupChamber.DownloadPrograms.InheritedValue = this[0].DownloadPrograms.Value;
                rgcRightsGroupChamber.ArchivingData.InheritedValue = this[0].ArchivingData.Value;
                rgcRightsGroupChamber.UseScheduler.InheritedValue = this[0].UseScheduler.Value;
                rgcRightsGroupChamber.ReadProcessData.InheritedValue = this[0].ReadProcessData.Value;
            }
            return rgcRightsGroupChamber.ExternalId;
        }

        /// <summary>  
        /// Creates a new instance of the <see cref="GroupRightsChamberCollection"/> class.
        /// </summary>
        public GroupRightsChamberCollection()
        {
            // Every later add with a positive id reads this[0], so this key-0 entry must be added
            // first.
            GroupRightsChamber crcChamberRights = new GroupRightsChamber();
            crcChamberRights.ExternalId = 0;
            this.Add(crcChamberRights);
        }
    }

}

/*
 * Builds a group's rights in memory from the rows the business layer returns for that group, and
 * passes the whole object back to the business layer to store it. A row whose extension text is
 * exactly "-2" sets one of the system rights in SystemRights. Every other row belongs to a
 * chamber: the chamber id is read from the text after '#', and the chamber is created in
 * ChamberRights the first time it appears, seeded from the all-chambers entry under key 0. Rows
 * are matched by right name against the names the rights objects loaded from the full right list.
 * Seeding copies key 0 as it stands at that moment, so the row order of the result table affects
 * the outcome.
 */
using System;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// Rights for the GroupRights administration.
    /// </summary>
    public class GroupRights
    {

        #region P R O P E R T I E S

        /// <summary>  
        /// Gets or sets the identifier of the GroupRights.
        /// </summary>
        public long GroupId { get; set; }

        /// <summary>  
        /// Gets or sets the system rights of the GroupRights.
        /// </summary>
        public GroupRightsSystem SystemRights { get; set; }

        /// <summary>  
        /// Gets or sets the chamber rights of the GroupRights.
        /// </summary>
        public GroupRightsChamberCollection ChamberRights { get; set; }

        #endregion //PROPERTIES

        #region V A R I A B L E S

        /// <summary>
        /// The field initializer runs before any constructor body, so the loading constructor and
        /// SetRights both use this one instance.
        /// </summary>
        private readonly BusinessLayer _business = new BusinessLayer();

        #endregion //VARIABLES

        /// <summary>  
        /// Creates a new instance of the <see cref="GroupRights"/> class.
        /// </summary>
        public GroupRights()
        {
            // No group rows are read here, so every right keeps its default Value of false. The
            // exception is LockSimpati, which GroupRightsSystem sets to true when the full right
            // list contains its name.
            GroupId = -1;
            SystemRights = new GroupRightsSystem();
            ChamberRights = new GroupRightsChamberCollection();
        }


        /// <summary>  
        /// Creates a new instance of the <see cref="GroupRights"/> class.
        /// </summary>
        /// <param name="lGroupId">The identifier of the GroupRights.</param>
        public GroupRights(long lGroupId)
        {
            //Set all properties
            GroupId = lGroupId;
            // Both must exist before the loop. System rows are matched against the names on
            // SystemRights, and chamber rows rely on the key-0 entry that the collection
            // constructor adds.
            SystemRights = new GroupRightsSystem();
            ChamberRights = new GroupRightsChamberCollection();

            //Load rights by group id.
            foreach (System.Data.DataRow drGroupRight in _business.GetGroupRights(lGroupId).Rows)
            {
                //Load system right.
                if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightExtension].ToString() == "-2")
                {
                    // Each system row is compared with all six names, and a row matching none is
                    // ignored. A right whose name was missing from the full right list keeps a
                    // null Name and never matches. TheRight must hold a boxed int, or the unboxing
                    // cast throws InvalidCastException; a nonzero value becomes true.
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == SystemRights.LockSimpati.Name)
                    { SystemRights.LockSimpati.Value = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == SystemRights.CloseSimpati.Name)
                    { SystemRights.CloseSimpati.Value = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == SystemRights.ChangeSystemConfiguration.Name)
                    { SystemRights.ChangeSystemConfiguration.Value = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == SystemRights.ElectronicSignatures.Name)
                    { SystemRights.ElectronicSignatures.Value = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == SystemRights.ViewReports.Name)
                    { SystemRights.ViewReports.Value = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == SystemRights.UseUserManagement.Name)
                    { SystemRights.UseUserManagement.Value = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]); }
                }

                //Load chamber rights.
                else
                {
                    int iChamberId;
                    // The chamber id is the text after the first '#', so an extension ending in
                    // "#5" gives 5. Without a '#', the id is 0, the all-chambers entry. Text after
                    // '#' that is not an integer makes Convert.ToInt32 throw FormatException.
                    string sRightExtension = drGroupRight[DB.TableColumnNamesRightsSpecific.RightExtension].ToString();

                    //Get chamber id.
                    if (sRightExtension.Contains("#"))
                    { iChamberId = System.Convert.ToInt32(sRightExtension.Substring(sRightExtension.IndexOf('#') + 1)); }
                    else
                    { iChamberId = 0; }

                    //Adds a new chamber if necessary.
                    if (ChamberRights.Contains(iChamberId) == false)
                    {
                        // Constructing GroupRightsChamber reads the full right list through its
                        // own business layer to give its ten rights their Id and Name, so each
                        // newly seen chamber costs one such read.
                        GroupRightsChamber crChamber = new GroupRightsChamber();
                        crChamber.ExternalId = iChamberId;
                        // The collection files the chamber under its ExternalId, so later lookups
                        // use ChamberRights[iChamberId].
                        ChamberRights.Add(crChamber);
                        // For a chamber above 0, each of the ten rights starts with both Value and
                        // InheritedValue equal to the all-chambers Value, so a chamber with no row
                        // of its own reports the group-wide setting. Only chamber-0 rows read
                        // before this chamber's first row are reflected; later chamber-0 rows do
                        // not reach it. Ids of 0 or below are not seeded.
                        if (iChamberId > 0)
                        {
                            ChamberRights[iChamberId].ChangeChamberConfiguration.Value = ChamberRights[0].ChangeChamberConfiguration.Value;
                            ChamberRights[iChamberId].ChangeValues.Value = ChamberRights[0].ChangeValues.Value;
                            ChamberRights[iChamberId].StartPrograms.Value = ChamberRights[0].StartPrograms.Value;
                            ChamberRights[iChamberId].EditPrograms.Value = ChamberRights[0].EditPrograms.Value;
                            ChamberRights[iChamberId].QuitErrors.Value = ChamberRights[0].QuitErrors.Value;
                            ChamberRights[iChamberId].ChangeAlarmsWarnings.Value = ChamberRights[0].ChangeAlarmsWarnings.Value;
                            ChamberRights[iChamberId].DownloadPrograms.Value = ChamberRights[0].DownloadPrograms.Value;
                            ChamberRights[iChamberId].ArchivingData.Value = ChamberRights[0].ArchivingData.Value;
                            ChamberRights[iChamberId].UseScheduler.Value = ChamberRights[0].UseScheduler.Value;
                            ChamberRights[iChamberId].ReadProcessData.Value = ChamberRights[0].ReadProcessData.Value;
                            // InheritedValue keeps the group-wide value even after
                            // LoadChamberRight overwrites Value with this chamber's own row.
                            ChamberRights[iChamberId].ChangeChamberConfiguration.InheritedValue = ChamberRights[0].ChangeChamberConfiguration.Value;
                            ChamberRights[iChamberId].ChangeValues.InheritedValue = ChamberRights[0].ChangeValues.Value;
                            ChamberRights[iChamberId].StartPrograms.InheritedValue = ChamberRights[0].StartPrograms.Value;
                            ChamberRights[iChamberId].EditPrograms.InheritedValue = ChamberRights[0].EditPrograms.Value;
                            ChamberRights[iChamberId].QuitErrors.InheritedValue = ChamberRights[0].QuitErrors.Value;
                            ChamberRights[iChamberId].ChangeAlarmsWarnings.InheritedValue = ChamberRights[0].ChangeAlarmsWarnings.Value;
                            ChamberRights[iChamberId].DownloadPrograms.InheritedValue = ChamberRights[0].DownloadPrograms.Value;
                            ChamberRights[iChamberId].ArchivingData.InheritedValue = ChamberRights[0].ArchivingData.Value;
                            ChamberRights[iChamberId].UseScheduler.InheritedValue = ChamberRights[0].UseScheduler.Value;
                            ChamberRights[iChamberId].ReadProcessData.InheritedValue = ChamberRights[0].ReadProcessData.Value;

                        }

                    }

                    //Loads the chamber rights.
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].ChangeChamberConfiguration.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].ChangeChamberConfiguration, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].ChangeValues.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].ChangeValues, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].StartPrograms.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].StartPrograms, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].EditPrograms.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].EditPrograms, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].QuitErrors.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].QuitErrors, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].ChangeAlarmsWarnings.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].ChangeAlarmsWarnings, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].DownloadPrograms.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].DownloadPrograms, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].ArchivingData.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].ArchivingData, drGroupRight, iChamberId); }
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].UseScheduler.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].UseScheduler, drGroupRight, iChamberId); }
                    // If the row name matches none of the ten rights, the row is dropped. The
                    // chamber created above still stays in ChamberRights, holding only its seeded
                    // values.
                    if (drGroupRight[DB.TableColumnNamesRightsSpecific.RightName].ToString() == ChamberRights[iChamberId].ReadProcessData.Name)
                    { LoadChamberRight(ChamberRights[iChamberId].ReadProcessData, drGroupRight, iChamberId); }
                }
            }
        }


        /// <summary>  
        /// Loads one chamber rights.
        /// </summary>
        /// <param name="crChamberRight">The chamber right to load.</param>
        /// <param name="drGroupRight">Data read from the database.</param>
        /// <param name="lChamberId">The id of the chamber.</param>
        private void LoadChamberRight(GroupRightChamber crChamberRight, System.Data.DataRow drGroupRight, long lChamberId)
        {
            // For a specific chamber (id above 0), FromAllChamber becomes false and InheritedValue
            // stays as seeded from key 0. For key 0 or a negative id, the row's value also becomes
            // the inherited value. Example: if chamber 0 changeValues=1 is read first and chamber
            // 5 changeValues=0 follows, chamber 5 ends with Value false, InheritedValue true and
            // FromAllChamber false.
            if (lChamberId > 0)
            { crChamberRight.FromAllChamber = false; }
            else
            { crChamberRight.InheritedValue = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]); }

            // A nonzero value becomes true. The column must hold a boxed int, or the cast throws.
            crChamberRight.Value = Convert.ToBoolean((int)drGroupRight[DB.TableColumnNamesRightsSpecific.TheRight]);
        }


        /// <summary>  
        /// Writes the rights for this group.
        /// </summary>
        /// <returns>A <see cref="Return.ReturnCode.Success"/> if the rights was set successfully; 
        /// otherwise a <see cref="Return.ReturnCode.Error"/>.</returns>
        public Return SetRights()
        {
            // The business layer receives this whole object, so it gets whatever GroupId,
            // SystemRights and ChamberRights hold at call time. Its Return is passed back
            // unchanged.
            return _business.SetGroupRights(this);
        }

    }

}

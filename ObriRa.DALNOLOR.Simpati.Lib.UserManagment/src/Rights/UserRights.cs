/*
 * Builds one user's effective rights from the RightsSpecificAdvanced rows returned by the business
 * layer and can hand them back through SetRights. A constructor fetches the table, and
 * LoadUserRights sorts each row into a system right (extension exactly -2) or a per-chamber right
 * (chamber id after '#', else 0) and matches it to a right by name. LoadRight then copies the
 * inherit flag and the group or user value onto that right. A newly seen chamber above 0 first
 * copies every right from chamber 0, so row order matters.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    using System.Data;
    using System.Linq;
    using DB;

    public class UserRights
    {
        public long UserId { get; set; }
        public UserRightsSystem SystemRights { get; set; }
        public UserRightsChamberCollection ChamberRights { get; set; }
        /// <summary>
        /// Each instance builds its own BusinessLayer; field initialisers run before constructor
        /// bodies, so the loading constructors can already use it.
        /// </summary>
        private readonly BusinessLayer _business = new BusinessLayer();

        /// <summary>
        /// Reads nothing from the database: UserId is -1 and both collections are freshly created.
        /// </summary>
        public UserRights()
        {
            UserId = -1;
            SystemRights = new UserRightsSystem();
            ChamberRights = new UserRightsChamberCollection();
        }

        /// <summary>
        /// Fetches this user's rows and loads them; LoadUserRights creates SystemRights and
        /// ChamberRights itself, so they are not set here first.
        /// </summary>
        public UserRights(long lUserId)
        {
            UserId = lUserId;
            LoadUserRights(_business.GetUserRightsSpecificAdvanced(lUserId));
        }

        /// <summary>
        /// Works like the single-id constructor, but also passes the group id to the fetch.
        /// </summary>
        public UserRights(long lUserId, long lGroupId)
        {
            UserId = lUserId;
            LoadUserRights(_business.GetUserRightsSpecificAdvanced(lUserId, lGroupId));
        }

        /// <summary>
        /// Replaces both collections with new ones, so any earlier load is discarded, then sorts
        /// each row into a system or chamber right. A row whose rightName matches no right is
        /// skipped silently.
        /// </summary>
        private void LoadUserRights(DataTable dtUserRightsSpecificAdvanced)
        {
            SystemRights = new UserRightsSystem();
            ChamberRights = new UserRightsChamberCollection();

            foreach (DataRow drUserRight in dtUserRightsSpecificAdvanced.Rows)
            {
                // Only the exact text -2 marks a system right; a DBNull extension turns into empty
                // text and falls to the chamber branch as chamber 0.
                if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightExtension].ToString() == "-2")
                {
                    // Each system right is checked separately rather than with else-if, so a name
                    // shared by two rights would load both.
                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == SystemRights.LockSimpati.Name)
                    {
                        LoadRight(SystemRights.LockSimpati, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == SystemRights.CloseSimpati.Name)
                    {
                        LoadRight(SystemRights.CloseSimpati, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == SystemRights.ChangeSystemConfiguration.Name)
                    {
                        LoadRight(SystemRights.ChangeSystemConfiguration, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == SystemRights.ElectronicSignatures.Name)
                    {
                        LoadRight(SystemRights.ElectronicSignatures, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == SystemRights.ViewReports.Name)
                    {
                        LoadRight(SystemRights.ViewReports, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == SystemRights.UseUserManagement.Name)
                    {
                        LoadRight(SystemRights.UseUserManagement, drUserRight);
                    }
                }
                else
                {
                    var iChamberId = 0;
                    var sRightExtension = drUserRight[TableColumnNamesRightsSpecificAdvanced.RightExtension].ToString();
                    // The chamber id is the text after the first '#': an extension of R#12 gives
                    // 12. Convert.ToInt32 throws if that text is empty or not a whole number,
                    // which aborts the whole load.
                    if (sRightExtension.Contains('#'))
                    {
                        iChamberId = System.Convert.ToInt32(sRightExtension.Substring(sRightExtension.IndexOf('#') + 1));
                    }
                    else
                    {
                        iChamberId = 0;
                    }
                    

                    // A chamber entry is created the first time its id appears; later rows with
                    // the same id reuse it.
                    if (!ChamberRights.Contains(iChamberId))
                    {
                        var urcChamberRights = new UserRightsChamber();
                        urcChamberRights.ExternalId = iChamberId;
                        ChamberRights.Add(urcChamberRights);

                        // A new chamber above 0 starts as a copy of chamber 0: each right takes
                        // chamber 0's current Value as both its Value and its InheritedValue. The
                        // copy happens only at creation, so only chamber-0 rows earlier in the
                        // table reach it, and a later chamber-0 row changes chamber 0 alone.
                        // Rights that later get their own row are overwritten by LoadRight. A
                        // negative id such as #-1 skips the copy.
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

                    // Matches the row against the ten chamber rights by name, each checked
                    // separately, in the chamber found or created above.
                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].ChangeChamberConfiguration.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].ChangeChamberConfiguration, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].ChangeValues.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].ChangeValues, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].StartPrograms.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].StartPrograms, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].EditPrograms.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].EditPrograms, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].QuitErrors.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].QuitErrors, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].ChangeAlarmsWarnings.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].ChangeAlarmsWarnings, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].DownloadPrograms.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].DownloadPrograms, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].ArchivingData.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].ArchivingData, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].UseScheduler.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].UseScheduler, drUserRight);
                    }

                    if (drUserRight[TableColumnNamesRightsSpecificAdvanced.RightName].ToString() == ChamberRights[iChamberId].ReadProcessData.Name)
                    {
                        LoadRight(ChamberRights[iChamberId].ReadProcessData, drUserRight);
                    }
                }
            }
        }

        /// <summary>
        /// Takes Value from rightGroupValue when inherit is true and from rightUserValue otherwise,
        /// then always stores the inherit flag and the group value, so the group value stays
        /// available even when the user overrides it. Example: inherit 0, group value 1 and user
        /// value 0 give Value false, InheritFromGroup false and InheritedValue true.
        /// </summary>
        private void LoadRight(UserRight ruRightUser, DataRow drUserRight)
        {
            // Convert.ToBoolean throws on DBNull; inherit and rightGroupValue are read for every
            // row, rightUserValue only when inherit is false.
            if (System.Convert.ToBoolean(drUserRight[TableColumnNamesRightsSpecificAdvanced.Inherit])
                )
            {
                ruRightUser.Value = System.Convert.ToBoolean(drUserRight[TableColumnNamesRightsSpecificAdvanced.RightGroupValue]);
            }
            else
            {
                ruRightUser.Value = System.Convert.ToBoolean(drUserRight[TableColumnNamesRightsSpecificAdvanced.RightUserValue]);
            }
            ruRightUser.InheritFromGroup = System.Convert.ToBoolean(drUserRight[TableColumnNamesRightsSpecificAdvanced.Inherit]);
            ruRightUser.InheritedValue = System.Convert.ToBoolean(drUserRight[TableColumnNamesRightsSpecificAdvanced.RightGroupValue]);
        }

        /// <summary>
        /// Passes this whole object, with its UserId and both collections, to the business layer
        /// and returns that call's result unchanged.
        /// </summary>
        public Return SetRights()
        {
            return _business.SetUserRights(this);
        }
    }
}

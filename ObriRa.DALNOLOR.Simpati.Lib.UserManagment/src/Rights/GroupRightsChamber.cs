namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// Rights for one group.
    /// </summary>
    public class GroupRightsChamber
    {
        #region P R O P E R T I E S

        /// <summary>  
        /// Gets or sets the external identifier of the chamber.
        /// </summary>
        public int ExternalId { get; set; }

        /// <summary>  
        /// Gets or sets the right for change the chamber configuration.
        /// </summary>
        public GroupRightChamber ChangeChamberConfiguration { get; set; }

        /// <summary>  
        /// Gets or sets the right for change values.
        /// </summary>
        public GroupRightChamber ChangeValues { get; set; }

        /// <summary>  
        /// Gets or sets the right for start programs.
        /// </summary>
        public GroupRightChamber StartPrograms { get; set; }

        /// <summary>  
        /// Gets or sets the right for edit programs.
        /// </summary>
        public GroupRightChamber EditPrograms { get; set; }

        /// <summary>  
        /// Gets or sets the right for quitting errors.
        /// </summary>
        public GroupRightChamber QuitErrors { get; set; }

        /// <summary>  
        /// Gets or sets the right for change alarms and warnings.
        /// </summary>
        public GroupRightChamber ChangeAlarmsWarnings { get; set; }

        /// <summary>  
        /// Gets or sets the right for download programs.
        /// </summary>
        public GroupRightChamber DownloadPrograms { get; set; }

        /// <summary>  
        /// Gets or sets the right for archiving data.
        /// </summary>
        public GroupRightChamber ArchivingData { get; set; }

        /// <summary>  
        /// Gets or sets the right for using the scheduler.
        /// </summary>
        public GroupRightChamber UseScheduler { get; set; }

        /// <summary>  
        /// Gets or sets the right for read process data.
        /// </summary>
        public GroupRightChamber ReadProcessData { get; set; }

        #endregion //PROPERTIES

        #region V A R I A B L E S

        /// <summary>
        /// This constructor reads the whole rights table again for every chamber that is created.
        /// </summary>
        private readonly BusinessLayer _business = new BusinessLayer();

        #endregion //VARIABLES

        #region C O N S T R U C T O R


        /// <summary>  
        /// Creates a new instance of the <see cref="GroupRightsChamber"/> class.
        /// </summary>
        public GroupRightsChamber()
        {
            //Set all properties
            ExternalId = -1;
            // Every right gets an object before the database loop, so a right name missing from
            // the table leaves Id at -1 and Name at null rather than null references.
            ChangeChamberConfiguration = new GroupRightChamber();
            ChangeValues = new GroupRightChamber();
            StartPrograms = new GroupRightChamber();
            EditPrograms = new GroupRightChamber();
            QuitErrors = new GroupRightChamber();
            ChangeAlarmsWarnings = new GroupRightChamber();
            DownloadPrograms = new GroupRightChamber();
            ArchivingData = new GroupRightChamber();
            UseScheduler = new GroupRightChamber();
            ReadProcessData = new GroupRightChamber();

            //Load all rights from the database (workaround because we don't have the id of the right in the database).
            foreach (System.Data.DataRow drRight in _business.GetRightAll().Rows)
            {
                //Load rights of chamber.
                if (drRight[DB.TableColumnNamesRights.Präfix].Equals("CHM"))
                {
                    // Only rows with the "CHM" prefix are used. Equals on the boxed cell value
                    // matches exact case and only a string cell.
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("changeChamberConfiguration"))
                    { LoadChamberRight(ChangeChamberConfiguration, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("changeValues"))
                    { LoadChamberRight(ChangeValues, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("startPrograms"))
                    { LoadChamberRight(StartPrograms, drRight); }
                    // A duplicate of the check above; it loads the same row into StartPrograms a
                    // second time with the same result.
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("startPrograms"))
                    { LoadChamberRight(StartPrograms, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("editPrograms"))
                    { LoadChamberRight(EditPrograms, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("quitErrors"))
                    { LoadChamberRight(QuitErrors, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("changeAlarmsWarnings"))
                    { LoadChamberRight(ChangeAlarmsWarnings, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("downloadPrograms"))
                    { LoadChamberRight(DownloadPrograms, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("archivingData"))
                    { LoadChamberRight(ArchivingData, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("useScheduler"))
                    { LoadChamberRight(UseScheduler, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("readProcessData"))
                    { LoadChamberRight(ReadProcessData, drRight); }
                }

            }

        }


        #endregion //CONSTRUCTOR

        #region M E T H O D S

        /// <summary>
        /// Copies only the id and the name. The value is left for the caller, so every right starts
        /// out false.
        /// </summary>
        private void LoadChamberRight(Right rRight, System.Data.DataRow drRight)
        {
            // The casts require a long RightId and a string RightName in the row; DBNull or any
            // other type throws InvalidCastException.
            rRight.Id = (long)drRight[DB.TableColumnNamesRights.RightId];
            rRight.Name = (string)drRight[DB.TableColumnNamesRights.RightName];
        }

        #endregion
    }
}

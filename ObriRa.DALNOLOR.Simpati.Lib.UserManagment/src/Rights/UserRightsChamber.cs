namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// A right for one user.
    /// </summary>
    public class UserRightsChamber 
    {
        #region P R O P E R T I E S

        /// <summary>  
        /// Gets or sets the external identifier of the chamber.
        /// </summary>
        public int ExternalId { get; set; }

        /// <summary>  
        /// Gets or sets the right for change the chamber configuration.
        /// </summary>
        public UserRight ChangeChamberConfiguration { get; set; }

        /// <summary>  
        /// Gets or sets the right for change values.
        /// </summary>
        public UserRight ChangeValues { get; set; }

        /// <summary>  
        /// Gets or sets the right for start programs.
        /// </summary>
        public UserRight StartPrograms { get; set; }

        /// <summary>  
        /// Gets or sets the right for edit programs.
        /// </summary>
        public UserRight EditPrograms { get; set; }

        /// <summary>  
        /// Gets or sets the right for quitting errors.
        /// </summary>
        public UserRight QuitErrors { get; set; }

        /// <summary>  
        /// Gets or sets the right for change alarms and warnings.
        /// </summary>
        public UserRight ChangeAlarmsWarnings { get; set; }

        /// <summary>  
        /// Gets or sets the right for download programs.
        /// </summary>
        public UserRight DownloadPrograms { get; set; }

        /// <summary>  
        /// Gets or sets the right for archiving data.
        /// </summary>
        public UserRight ArchivingData { get; set; }

        /// <summary>  
        /// Gets or sets the right for using the scheduler.
        /// </summary>
        public UserRight UseScheduler { get; set; }

        /// <summary>  
        /// Gets or sets the right for read process data.
        /// </summary>
        public UserRight ReadProcessData { get; set; }

        #endregion //PROPERTIES

        #region V A R I A B L E S

        /// <summary>
        /// The rights table is read once for each UserRightsChamber that is created.
        /// </summary>
        private readonly BusinessLayer _business = new BusinessLayer();

        #endregion //VARIABLES

        #region C O N S T R U C T O R

        /// <summary>  
        /// Creates a new instance of the <see cref="UserRightsChamber"/> class.
        /// </summary>
        public UserRightsChamber()
        {
            //Set all properties
            ExternalId = -1;
            // Every right exists before the loop, so a right missing from the table keeps Id -1
            // and Name null.
            ChangeChamberConfiguration = new UserRight();
            ChangeValues = new UserRight();
            StartPrograms = new UserRight();
            EditPrograms = new UserRight();
            QuitErrors = new UserRight();
            ChangeAlarmsWarnings = new UserRight();
            DownloadPrograms = new UserRight();
            ArchivingData = new UserRight();
            UseScheduler = new UserRight();
            ReadProcessData = new UserRight();

            //Load all rights from the database (workaround because we don't have the id of the right in the database).
            foreach (System.Data.DataRow drRight in _business.GetRightAll().Rows)
            {
                //Load rights of chamber.
                if (drRight[DB.TableColumnNamesRights.Präfix].Equals("CHM"))
                {
                    // Only "CHM" rows are used, and names are compared by exact, case-sensitive
                    // equality.
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("changeChamberConfiguration"))
                    { LoadChamberRight(ChangeChamberConfiguration, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("changeValues"))
                    { LoadChamberRight(ChangeValues, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("startPrograms"))
                    { LoadChamberRight(StartPrograms, drRight); }
                    // A duplicate of the check above; it loads StartPrograms again with the same
                    // row.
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
        /// Copies the id and the name only; the value is set by whoever loads the user's rights.
        /// </summary>
        private void LoadChamberRight(Right rRight, System.Data.DataRow drRight)
        {
            rRight.Id = (long)drRight[DB.TableColumnNamesRights.RightId];
            rRight.Name = (string)drRight[DB.TableColumnNamesRights.RightName];
        }

        #endregion
    }
}

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// A system right for one user.
    /// </summary>
    public class UserRightsSystem
    {
        #region P R O P E R T I E S

        /// <summary>  
        /// Gets or sets the right for locking SIMPATI.
        /// </summary>
        public UserRight LockSimpati { get; private set; }

        /// <summary>  
        /// Gets or sets the right for closing SIMPATI.
        /// </summary>
        public UserRight CloseSimpati { get; set; }

        /// <summary>  
        /// Gets or sets the right for changing the system configuration.
        /// </summary>
        public UserRight ChangeSystemConfiguration { get; set; }

        /// <summary>  
        /// Gets or sets the right for electronic signatures.
        /// </summary>
        public UserRight ElectronicSignatures { get; set; }

        /// <summary>  
        /// Gets or sets the right for viewing reports.
        /// </summary>
        public UserRight ViewReports { get; set; }

        /// <summary>  
        /// Gets or sets the right for using the user management.
        /// </summary>
        public UserRight UseUserManagement { get; set; }

        #endregion //PROPERTIES

        #region V A R I A B L E S

        /// <summary>
        /// Every UserRightsSystem reads the whole rights table on its own.
        /// </summary>
        private readonly BusinessLayer _business = new BusinessLayer();

        #endregion //VARIABLES

        #region C O N S T R U C T O R

        /// <summary>  
        /// Creates a new instance of the <see cref="UserRightsSystem"/> class.
        /// </summary>
        public UserRightsSystem()
        {
            //Set all properties
            LockSimpati = new UserRight();
            // Each right is created before the loop, so rights that are missing from the table
            // keep Id -1.
            CloseSimpati = new UserRight();
            ChangeSystemConfiguration = new UserRight();
            ElectronicSignatures = new UserRight();
            ViewReports = new UserRight();
            UseUserManagement = new UserRight();

            //Load all rights from the database (workaround because we don't have the id of the right in the database).
            foreach (System.Data.DataRow drRight in _business.GetRightAll().Rows)
            {
                //Load rights for system
                if (drRight[DB.TableColumnNamesRights.Präfix].Equals("SYS"))
                {
                    // As for groups, lockSimpati is granted by default while the other system
                    // rights start false.
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("lockSimpati"))
                    { LoadSystemRight(LockSimpati, drRight); LockSimpati.Value = true; }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("closeSimpati"))
                    { LoadSystemRight(CloseSimpati, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("changeSystemConfiguration"))
                    { LoadSystemRight(ChangeSystemConfiguration, drRight); }
                    // The row name "affordElectronicalSignatures" maps to ElectronicSignatures.
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("affordElectronicalSignatures"))
                    { LoadSystemRight(ElectronicSignatures, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("viewReports"))
                    { LoadSystemRight(ViewReports, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("useUserManagement"))
                    { LoadSystemRight(UseUserManagement, drRight); }
                }



            }
        }

        #endregion //CONSTRUCTOR

        /// <summary>
        /// Sets only the id and the name. A row with DBNull or another type in these columns throws
        /// InvalidCastException.
        /// </summary>
        private void LoadSystemRight(Right rRight, System.Data.DataRow drRight)
        {
            rRight.Id = (long)drRight[DB.TableColumnNamesRights.RightId];
            rRight.Name = (string)drRight[DB.TableColumnNamesRights.RightName];
        }
    }

}

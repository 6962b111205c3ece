namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// Rights for one user group.
    /// </summary>
    public class GroupRightsSystem
    {
        #region P R O P E R T I E S

        /// <summary>  
        /// Gets or sets the right for locking SIMPATI.
        /// </summary>
        public Right LockSimpati { get; private set; }

        /// <summary>  
        /// Gets or sets the right for closing SIMPATI.
        /// </summary>
        public Right CloseSimpati { get; set; }

        /// <summary>  
        /// Gets or sets the right for changing the system configuration.
        /// </summary>
        public Right ChangeSystemConfiguration { get; set; }

        /// <summary>  
        /// Gets or sets the right for electronic signatures.
        /// </summary>
        public Right ElectronicSignatures { get; set; }

        /// <summary>  
        /// Gets or sets the right for viewing reports.
        /// </summary>
        public Right ViewReports { get; set; }

        /// <summary>  
        /// Gets or sets the right for using the user management.
        /// </summary>
        public Right UseUserManagement { get; set; }

        #endregion //PROPERTIES

        #region V A R I A B L E S

        /// <summary>
        /// The whole rights table is read again each time a GroupRightsSystem is built.
        /// </summary>
        private readonly BusinessLayer _business = new BusinessLayer();

        #endregion //VARIABLES

        #region C O N S T R U C T O R

        /// <summary>  
        /// Creates a new instance of the <see cref="GroupRightsSystem"/> class.
        /// </summary>
        public GroupRightsSystem()
        {
            //Set all properties
            LockSimpati = new Right();
            // Each right gets an object up front, so a missing table row leaves Id at -1 rather
            // than a null property.
            CloseSimpati = new Right();
            ChangeSystemConfiguration = new Right();
            ElectronicSignatures = new Right();
            ViewReports = new Right();
            UseUserManagement = new Right();

            //Load all rights from the database (workaround because we don't have the id of the right in the database).
            foreach (System.Data.DataRow drRight in _business.GetRightAll().Rows)
            {
                //Load rights for system
                if (drRight[DB.TableColumnNamesRights.Präfix].Equals("SYS"))
                {
                    // LockSimpati is the only right that defaults to true. The group load can
                    // overwrite it with a row from the database.
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("lockSimpati"))
                    { LoadSystemRight(LockSimpati, drRight); LockSimpati.Value = true; }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("closeSimpati"))
                    { LoadSystemRight(CloseSimpati, drRight); }
                    if (drRight[DB.TableColumnNamesRights.RightName].Equals("changeSystemConfiguration"))
                    { LoadSystemRight(ChangeSystemConfiguration, drRight); }
                    // The database name is "affordElectronicalSignatures", which differs from the
                    // property name ElectronicSignatures.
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
        /// Copies only the id and the name; the casts throw on DBNull or on another column type.
        /// </summary>
        private void LoadSystemRight(Right rRight, System.Data.DataRow drRight)
        {
            rRight.Id = (long)drRight[DB.TableColumnNamesRights.RightId];
            rRight.Name = (string)drRight[DB.TableColumnNamesRights.RightName];
        }
    }

}

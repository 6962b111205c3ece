namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// Contains the rights for group and several chamber and user related right.
    /// </summary>
    public class GroupRightChamber : Right
    {
        #region P R O P E R T I E S

        /// <summary>  
        /// Gets or sets if the right is for "All chamber".
        /// </summary>
        public bool FromAllChamber { get; set; }

        /// <summary>  
        /// Gets or sets if the right is inherited from the users settings.
        /// </summary>
        public bool InheritedValue { get; set; }

        #endregion //PROPERTIES

        #region C O N S T R U C T O R

        /// <summary>  
        /// Creates a new instance of the <see cref="GroupRightChamber"/> class.
        /// </summary>
        public GroupRightChamber()
        {
            //Set all properties.
            FromAllChamber = true;
            // A new chamber right counts as coming from "all chambers" until a chamber-specific
            // row clears FromAllChamber.
            InheritedValue = false;
        }

        #endregion //CONSTRUCTOR

    }
}

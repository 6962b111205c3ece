namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights
{
    /// <summary>
    /// A right for a user or group.
    /// </summary>
    public class Right
    {
        #region P R O P E R T I E S

        /// <summary>  
        /// Gets or sets the identifier of the right.
        /// </summary>
        public long Id { get; set; }

        /// <summary>  
        /// Gets or sets the name of the right.
        /// </summary>
        public string Name { get; set; }

        /// <summary>  
        /// Gets or sets the value if the user or group as this right.
        /// </summary>
        public bool Value { get; set; }

        #endregion //PROPERTIES

        #region C O N S T R U C T O R

        /// <summary>  
        /// Creates a new instance of the <see cref="Right"/> class.
        /// </summary>
        public Right()
        {
            //Set all properties
            Id = -1;
            // Every right defaults to not granted, and Id -1 means it has not been loaded.
            Value = false;
        }

        #endregion //CONSTRUCTOR

    }
}

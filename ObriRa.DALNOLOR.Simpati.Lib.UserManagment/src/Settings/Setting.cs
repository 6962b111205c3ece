namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Settings
{
    /// <summary>
    /// Setting class.
    /// </summary>
    public class Setting
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public int Value { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Setting"/> class.
        /// </summary>
        public Setting()
        {
            // -1 marks a value not yet loaded or set.
            Value = -1;
        }
    }
}

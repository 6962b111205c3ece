namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Settings
{
    /// <summary>
    /// Class UserSetting.
    /// Implements the <see cref="Setting" />
    /// </summary>
    /// <seealso cref="Setting" />
    public class UserSetting : Setting
    {
        /// <summary>
        /// Gets or sets a value indicating whether [inherit from group].
        /// </summary>
        /// <value><c>true</c> if [inherit from group]; otherwise, <c>false</c>.</value>
        public bool InheritFromGroup { get; set; }

        /// <summary>
        /// Gets or sets the inherited value.
        /// </summary>
        /// <value>The inherited value.</value>
        public int InheritedValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSetting"/> class.
        /// </summary>
        public UserSetting()
        {
            // A new user setting follows its group until a row says otherwise.
            InheritFromGroup = true;
            // -1 until a group value is loaded.
            InheritedValue = -1;
        }
    }
}

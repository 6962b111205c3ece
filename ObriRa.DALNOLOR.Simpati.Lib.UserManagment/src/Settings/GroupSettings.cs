using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Settings
{
    /// <summary>
    /// Class GroupSettings.
    /// </summary>
    public class GroupSettings
    {
        private readonly BusinessLayer _business = new BusinessLayer();

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public long Id { get; set; }
        /// <summary>
        /// Gets or sets the length of the password.
        /// </summary>
        /// <value>The length of the password.</value>
        public Setting PasswordLength { get; set; }
        /// <summary>
        /// Gets or sets the automatic logoff.
        /// </summary>
        /// <value>The automatic logoff.</value>
        public Setting AutoLogoff { get; set; }
        /// <summary>
        /// Gets or sets the maximum logins.
        /// </summary>
        /// <value>The maximum logins.</value>
        public Setting MaxLogins { get; set; }
        /// <summary>
        /// Gets or sets the password validity days.
        /// </summary>
        /// <value>The password validity days.</value>
        public Setting PasswordValidityDays { get; set; }

        /// <summary>
        /// Gets or sets the password change remaining.
        /// </summary>
        /// <value>The password change remaining.</value>
        public Setting PasswordChangeRemaining { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="GroupSettings"/> class.
        /// </summary>
        public GroupSettings()
        {
            // The setting objects must exist before the defaults below are assigned, or the
            // assignments throw NullReferenceException.
            LoadGroupSettings();
            // These defaults apply only to a new group; they are not clamped against the limits
            // used when loading from the database.
            PasswordLength.Value = 8;
            AutoLogoff.Value = 300;
            MaxLogins.Value = 3;
            PasswordValidityDays.Value = 60;
            PasswordChangeRemaining.Value = 7;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupSettings"/> class.
        /// </summary>
        /// <param name="lGroupId">The l group identifier.</param>
        public GroupSettings(long lGroupId)
        {
            LoadGroupSettings();

            // Rows[0] throws IndexOutOfRangeException when the group has no settings row, and any
            // further rows are ignored.
            DataRow dr = _business.GetGroupSettings(lGroupId).Rows[0];
            Id = (long) dr[TableColumnNamesSettings.SettingsId];
            // Each cast requires a non-null int value; a DBNull or other numeric type throws
            // InvalidCastException.
            PasswordLength.Value = (int) dr[TableColumnNamesSettings.PasswordLength];
            AutoLogoff.Value = (int) dr[TableColumnNamesSettings.AutoLogoff];
            MaxLogins.Value = (int) dr[TableColumnNamesSettings.MaxLogins];
            PasswordValidityDays.Value = (int) dr[TableColumnNamesSettings.PasswordValidityDays];
            PasswordChangeRemaining.Value = (int) dr[TableColumnNamesSettings.PasswordChangeRemaining];

            //Check if the settings are valid.

            int mpl = AdditionalFunctions.MinPasswordLenght;
            // Stored values are clamped to the library limits on load, so a password length of 4
            // with a minimum of 8 comes back as 8. Only the password length has a lower bound
            // here.
            if (PasswordLength.Value < mpl)
            {
                PasswordLength.Value = mpl;
            }

            int mal = AdditionalFunctions.MaxAutoLogoff;
            if (AutoLogoff.Value > mal)
            {
                AutoLogoff.Value = mal;
            }

            int ml = AdditionalFunctions.MaxLogins;
            if (MaxLogins.Value > ml)
            {
                MaxLogins.Value = ml;
            }

            // PasswordChangeRemaining is left unclamped.
            int mpv = AdditionalFunctions.MaxPasswordValidity;
            if (PasswordValidityDays.Value > mpv)
            {
                PasswordValidityDays.Value = mpv;
            }
        }

        private void LoadGroupSettings()
        {
            // Id stays -1 until a database row supplies one.
            Id = -1;

            PasswordLength = new Setting();
            AutoLogoff = new Setting();
            MaxLogins = new Setting();
            PasswordValidityDays = new Setting();
            PasswordChangeRemaining = new Setting();

            // The names are the settings column names; UserSettings matches rows by these same
            // names, so both must stay in step.
            PasswordLength.Name = TableColumnNamesSettings.PasswordLength;
            AutoLogoff.Name = TableColumnNamesSettings.AutoLogoff;
            MaxLogins.Name = TableColumnNamesSettings.MaxLogins;
            PasswordValidityDays.Name = TableColumnNamesSettings.PasswordValidityDays;
            PasswordChangeRemaining.Name = TableColumnNamesSettings.PasswordChangeRemaining;
        }

        public Return<long> SetSettings()
        {
            return _business.SetGroupSettings(this);
        }
    }
}

/*
 * Loads and saves five per-user settings. Each setting can either follow its group's value or
 * override it. Both id constructors first build fresh defaults with LoadUserSettings, then query a
 * table of setting rows. Each row is matched by name to one of the five settings and copied in
 * through LoadSetting. After every row, the ranges are clamped. SetSettings hands the whole
 * object, as it currently stands, to the business layer for storing.
 */
using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Settings
{
    /// <summary>
    /// Class UserSettings.
    /// </summary>
    public class UserSettings
    {
        /// <summary>
        /// Each UserSettings instance creates its own BusinessLayer, which is used for both the
        /// query in the constructors and for SetSettings.
        /// </summary>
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
        public UserSetting PasswordLength { get; set; }
        /// <summary>
        /// Gets or sets the automatic logoff.
        /// </summary>
        /// <value>The automatic logoff.</value>
        public UserSetting AutoLogoff { get; set; }
        /// <summary>
        /// Gets or sets the maximum logins.
        /// </summary>
        /// <value>The maximum logins.</value>
        public UserSetting MaxLogins { get; set; }
        /// <summary>
        /// Gets or sets the password validity days.
        /// </summary>
        /// <value>The password validity days.</value>
        public UserSetting PasswordValidityDays { get; set; }

        /// <summary>
        /// Gets or sets the password change remaining.
        /// </summary>
        /// <value>The password change remaining.</value>
        public UserSetting PasswordChangeRemaining { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettings"/> class.
        /// </summary>
        public UserSettings()
        {
            // Reads nothing from the database, so Id stays -1 and each setting keeps the
            // UserSetting defaults: Value -1, InheritedValue -1 and InheritFromGroup true.
            LoadUserSettings();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettings"/> class.
        /// </summary>
        /// <param name="lUserId">The l user identifier.</param>
        public UserSettings(long lUserId)
        {
            // This call must come first. It sets the Name that each row is matched against, and it
            // creates the objects that the clamping below dereferences.
            LoadUserSettings();

            DataTable dt = _business.GetUserSettingsSpecificAdvanced(lUserId);

            // If the table has no rows, the loop body never runs. Id and every value then stay -1,
            // and no clamping happens, so PasswordLength is not raised to the minimum.
            foreach (DataRow dr in dt.Rows)
            {
                // Id is overwritten on every row, so it ends up holding the user id of the last
                // row.
                Id = (long) dr[TableColumnNamesSettingsSpecificAdvanced.SettingsUserId];
                // The five checks are independent ifs. A row whose name matches none of the five
                // settings is ignored.
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == PasswordLength.Name)
                {
                    LoadSetting(PasswordLength, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == AutoLogoff.Name)
                {
                    LoadSetting(AutoLogoff, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == MaxLogins.Name)
                {
                    LoadSetting(MaxLogins, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == PasswordValidityDays.Name)
                {
                    LoadSetting(PasswordValidityDays, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == PasswordChangeRemaining.Name)
                {
                    LoadSetting(PasswordChangeRemaining, dr);
                }

                //Check if the settings are valid.

                int mpl = AdditionalFunctions.MinPasswordLenght;
                // Clamping runs after every row, not once after the loop. It therefore also
                // touches settings whose row has not been read yet. For example, if the AutoLogoff
                // row comes first, PasswordLength is raised from -1 to the minimum early. Its own
                // row later overwrites that value and is then clamped again.
                if (PasswordLength.Value < mpl)
                {
                    PasswordLength.Value = mpl;
                }
                // InheritedValue is clamped with the same bound, so the group value kept alongside
                // the setting stays within the same range.
                if (PasswordLength.InheritedValue < mpl)
                {
                    PasswordLength.InheritedValue = mpl;
                }

                // AutoLogoff has only an upper cap: a stored value above it becomes the cap, while
                // lower values, including -1, are kept. PasswordChangeRemaining is never clamped
                // at all.
                int mal = AdditionalFunctions.MaxAutoLogoff;
                if (AutoLogoff.Value > mal)
                {
                    AutoLogoff.Value = mal;
                }
                if (AutoLogoff.InheritedValue > mal)
                {
                    AutoLogoff.InheritedValue = mal;
                }

                int ml = AdditionalFunctions.MaxLogins;
                if (MaxLogins.Value > ml)
                {
                    MaxLogins.Value = ml;
                }
                if (MaxLogins.InheritedValue > ml)
                {
                    MaxLogins.InheritedValue = ml;
                }

                int mpv = AdditionalFunctions.MaxPasswordValidity;
                if (PasswordValidityDays.Value > mpv)
                {
                    PasswordValidityDays.Value = mpv;
                }
                if (PasswordValidityDays.InheritedValue > mpv)
                {
                    PasswordValidityDays.InheritedValue = mpv;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSettings"/> class.
        /// </summary>
        /// <param name="lUserId">The l user identifier.</param>
        /// <param name="lGroupId">The l group identifier.</param>
        public UserSettings(long lUserId, long lGroupId)
        {
            // Follows the same flow as the single-id constructor; the only difference is that
            // lGroupId is also passed to the query.
            LoadUserSettings();

            DataTable dt = _business.GetUserSettingsSpecificAdvanced(lUserId, lGroupId);

            foreach (DataRow dr in dt.Rows)
            {
                Id = (long) dr[TableColumnNamesSettingsSpecificAdvanced.SettingsUserId];
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == PasswordLength.Name)
                {
                    LoadSetting(PasswordLength, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == AutoLogoff.Name)
                {
                    LoadSetting(AutoLogoff, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == MaxLogins.Name)
                {
                    LoadSetting(MaxLogins, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == PasswordValidityDays.Name)
                {
                    LoadSetting(PasswordValidityDays, dr);
                }
                if (dr[TableColumnNamesSettingsSpecificAdvanced.SettingsName].ToString() == PasswordChangeRemaining.Name)
                {
                    LoadSetting(PasswordChangeRemaining, dr);
                }

                //Check if the settings are valid.

                int mpl = AdditionalFunctions.MinPasswordLenght;
                // This clamping repeats the clamping in the single-id constructor, so any change
                // to a limit has to be made in both places.
                if (PasswordLength.Value < mpl)
                {
                    PasswordLength.Value = mpl;
                }
                if (PasswordLength.InheritedValue < mpl)
                {
                    PasswordLength.InheritedValue = mpl;
                }

                int mal = AdditionalFunctions.MaxAutoLogoff;
                if (AutoLogoff.Value > mal)
                {
                    AutoLogoff.Value = mal;
                }
                if (AutoLogoff.InheritedValue > mal)
                {
                    AutoLogoff.InheritedValue = mal;
                }

                int ml = AdditionalFunctions.MaxLogins;
                if (MaxLogins.Value > ml)
                {
                    MaxLogins.Value = ml;
                }
                if (MaxLogins.InheritedValue > ml)
                {
                    MaxLogins.InheritedValue = ml;
                }

                int mpv = AdditionalFunctions.MaxPasswordValidity;
                if (PasswordValidityDays.Value > mpv)
                {
                    PasswordValidityDays.Value = mpv;
                }
                if (PasswordValidityDays.InheritedValue > mpv)
                {
                    PasswordValidityDays.InheritedValue = mpv;
                }
            }
        }

        /// <summary>
        /// Resets Id and replaces all five objects, which discards earlier values. The names are
        /// taken from TableColumnNamesSettings, so a row's SettingsName must equal one of those
        /// strings to be loaded.
        /// </summary>
        private void LoadUserSettings()
        {
            Id = -1;

            PasswordLength = new UserSetting();
            AutoLogoff = new UserSetting();
            MaxLogins = new UserSetting();
            PasswordValidityDays = new UserSetting();
            PasswordChangeRemaining = new UserSetting();

            PasswordLength.Name = TableColumnNamesSettings.PasswordLength;
            AutoLogoff.Name = TableColumnNamesSettings.AutoLogoff;
            MaxLogins.Name = TableColumnNamesSettings.MaxLogins;
            PasswordValidityDays.Name = TableColumnNamesSettings.PasswordValidityDays;
            PasswordChangeRemaining.Name = TableColumnNamesSettings.PasswordChangeRemaining;
        }

        /// <summary>
        /// The casts unbox the row's fields directly. A DBNull or a differently typed column throws
        /// InvalidCastException and aborts the constructor.
        /// </summary>
        private void LoadSetting(UserSetting rSetting, DataRow drSetting)
        {
            // When Inherit is true, the effective Value is the group's value; otherwise it is the
            // user's own value.
            if ((bool)drSetting[TableColumnNamesSettingsSpecificAdvanced.Inherit])
            {
                rSetting.Value = (int)drSetting[TableColumnNamesSettingsSpecificAdvanced.SettingsGroupValue];
            }
            else
            {
                rSetting.Value = (int)drSetting[TableColumnNamesSettingsSpecificAdvanced.SettingsUserValue];
            }

            rSetting.InheritFromGroup = (bool)drSetting[TableColumnNamesSettingsSpecificAdvanced.Inherit];
            // InheritedValue always takes the group value, so the group value stays available even
            // when the user overrides it.
            rSetting.InheritedValue = (int)drSetting[TableColumnNamesSettingsSpecificAdvanced.SettingsGroupValue];
        }

        /// <summary>
        /// Stores whatever the object currently holds, including any values clamped during loading,
        /// and returns the business layer's Return&lt;long&gt; unchanged.
        /// </summary>
        public Return<long> SetSettings()
        {
            return _business.SetUserSettings(this);
        }
    }
}

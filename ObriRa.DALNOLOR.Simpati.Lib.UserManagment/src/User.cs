/*
 * Represents one user account stored through BusinessLayer. The id and name constructors load a
 * row into the properties and build the UserSettings and UserRights objects for that user id.
 * AuthenticationAndValidation checks a clear password against the stored MD5 hash, updates the
 * wrong-login counter and logged-in flag, and returns a numbered status code; CheckValidation runs
 * the same account checks without a password. A password change flows from ChangePassword to
 * SetPasswordWithoutValidation to SetUser. SetUser and SetUserWithoutChangeDate write settings,
 * then the user row, then rights, and reload the row so the properties match what was stored.
 */
using System;
using System.Linq;
using System.Data;
using System.Threading;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Properties;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Settings;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment
{
    /// <summary>
    /// An instance is either new (UserId -1 from the parameterless constructor) or loaded from a
    /// stored row; SetUser turns the first kind into the second by adopting the id the business
    /// layer returns.
    /// </summary>
    public class User
    {
        /// <summary>
        /// Holds the last clear-text password given to SetPasswordWithoutValidation, which uses it
        /// to compute all three hashes.
        /// </summary>
        private string _passwordClear;

        /// <summary>
        /// Set during LoadUser from the business layer. When true, the login and validation checks
        /// skip the group, deleted, locked and active-window tests, and AuthenticationAndValidation
        /// never locks the account.
        /// </summary>
        [PublicAPI] public bool IsUserSystem { get; private set; }
        [PublicAPI] public long UserId { get; private set; }
        /// <summary>
        /// -1 means no settings row is linked yet; SetUser and SetUserWithoutChangeDate adopt the
        /// id returned by Settings.SetSettings in that case.
        /// </summary>
        [PublicAPI] public long SettingsId { get; private set; }
        [PublicAPI] public long GroupId{ get; private set; }
        [PublicAPI] public string GroupName{ get; private set; }
        [PublicAPI] public bool IsDeleted { get; private set; }
        /// <summary>
        /// Controls which time window matters at login: when true, the inactive window is checked;
        /// when false, the account can still log in through the active window.
        /// </summary>
        [PublicAPI] public bool IsActive { get; set; }
        [PublicAPI] public bool IsLocked { get; set; }
        /// <summary>
        /// Only changed through SetIsLoggedIn, which also writes the flag for stored users.
        /// </summary>
        [PublicAPI] public bool IsLoggedIn { get; private set; }
        [PublicAPI] public DateTime LastLoginDate { get; private set; }
        [PublicAPI] public bool IfMustChangePassword { get; set; }
        /// <summary>
        /// Raised by each wrong password and reset to 0 by a correct one; reaching
        /// Settings.MaxLogins.Value sets IsLocked.
        /// </summary>
        [PublicAPI] public int WrongLoginCounter { get; private set; }
        [PublicAPI] public string UserName { get; set; }
        [PublicAPI] public string PersonalId { get; set; }
        [PublicAPI] public string FirstName { get; set; }
        [PublicAPI] public string LastName { get; set; }
        [PublicAPI] public string EMail { get; set; }
        /// <summary>
        /// Compared with the MD5 of the password given at login or at a password change; an empty
        /// value never matches a computed hash.
        /// </summary>
        internal string PasswordMd5Hash { get; private set; }
        internal string PasswordVisiWinHash { get; private set; }
        /// <summary>
        /// Computed from UserName together with the password, so it reflects the UserName at the
        /// moment the password was set.
        /// </summary>
        internal string PasswordWebSeasonHash { get; private set; }
        /// <summary>
        /// Basis of all password-age checks: the elapsed time is measured from this value to the
        /// end of the current day.
        /// </summary>
        [PublicAPI] public DateTime PasswordChangeDate { get; private set; }
        /// <summary>
        /// Only consulted when IsActive is false: the user may then log in while the current time
        /// lies between ActiveDayStart and ActiveDayEnd.
        /// </summary>
        [PublicAPI] public bool IsActiveForDefiniteTime { get; set; }
        [PublicAPI] public DateTime ActiveDayStart { get; set; }
        [PublicAPI] public DateTime ActiveDayEnd { get; set; }
        /// <summary>
        /// Only consulted when IsActive is true: while the current time lies between
        /// InactiveDayStart and InactiveDayEnd, login is refused with code -3.
        /// </summary>
        [PublicAPI] public bool IsInactiveForDefiniteTime { get; set; }
        [PublicAPI] public DateTime InactiveDayStart { get; set; }
        [PublicAPI] public DateTime InactiveDayEnd { get; set; }
        [PublicAPI] public DateTime CreatedDate { get; private set; }
        [PublicAPI] public DateTime ChangedDate { get; private set; }
        [PublicAPI] public UserSettings Settings { get; private set; }
        [PublicAPI] public UserRights Rights { get; private set; }
        /// <summary>
        /// Every load, save and validity query of this instance goes through this one
        /// business-layer object.
        /// </summary>
        private readonly BusinessLayer _business = new BusinessLayer();

        [PublicAPI]
        public User()
        {
            // -1 marks a user not yet stored; the UserId > 0 guards elsewhere then skip database
            // writes, and SetUser replaces the value with the generated id.
            UserId = -1;
            SettingsId = -1;
            GroupId = -1;
            IsDeleted = false;
            IsActive = true;
            IsLocked = false;
            IsLoggedIn = false;
            // A new user starts with a forced password change, so the first login returns -5 until
            // ChangePassword clears the flag.
            IfMustChangePassword = true;
            UserName = "";
            WrongLoginCounter = 0;
            IsActiveForDefiniteTime = false;
            IsInactiveForDefiniteTime = false;
            // Default settings and rights objects stand in until SetUser stores them; ChangeGroup
            // can replace them with group-derived ones.
            Settings = new UserSettings();
            Rights = new UserRights();
        }

        [PublicAPI]
        public User(long lUserId)
        {
            // The existence check comes first so that a missing user throws instead of leaving an
            // instance with default values.
            if (_business.IsUserExists(lUserId).Successful)
            {
                LoadUser(_business.GetUser(lUserId));
            }
            else
            {
                throw new Exception(Resources.resUserNotExist);
            }
        }

        [PublicAPI]
        public User(string sUserName)
        {
            // Same as the id constructor, but both the lookup and the load go by user name.
            if (_business.IsUserExists(sUserName).Successful)
            {
                LoadUser(_business.GetUser(sUserName));
            }
            else
            {
                throw new Exception(Resources.resUserNotExist);
            }
        }

        /// <summary>
        /// Copies every column of each row into the properties, so with several rows the last one
        /// wins. Nullable columns are read only when their ToString is non-empty; DBNull gives an
        /// empty string, so a null there leaves the previous value in place. The other columns are
        /// cast directly and throw if they hold a null. Settings and Rights are rebuilt only when
        /// the loaded id is positive.
        /// </summary>
        private void LoadUser(DataTable dtUser)
        {
            foreach (DataRow oRow in dtUser.Rows)
            {
                UserId = (long)oRow[TableColumnNamesUsers.UserId];
                // Asked again on each load rather than read from the row, so it reflects the
                // business layer's current answer.
                IsUserSystem = _business.IsUserSystem(UserId);
                // Reset before the null check so that a reload of a row without settings does not
                // keep an earlier SettingsId.
                SettingsId = -1;
                if (!string.IsNullOrEmpty(oRow[TableColumnNamesUsers.SettingsId].ToString()))
                {
                    SettingsId = (long)oRow[TableColumnNamesUsers.SettingsId];
                }

                GroupId = (long)oRow[TableColumnNamesUsers.GroupId];
                // Read with the groups-table column name, so the table returned by GetUser must
                // carry that column alongside the user columns.
                GroupName = oRow[TableColumnNamesGroups.GroupName].ToString();
                IsDeleted = (bool)oRow[TableColumnNamesUsers.IsDeleted];
                IsActive = (bool)oRow[TableColumnNamesUsers.IsActive];
                IsLocked = (bool)oRow[TableColumnNamesUsers.IsLocked];
                IsLoggedIn = (bool)oRow[TableColumnNamesUsers.IsLoggedIn];
                if (!string.IsNullOrEmpty(oRow[TableColumnNamesUsers.LastLoginDate].ToString()))
                {
                    LastLoginDate = (DateTime)oRow[TableColumnNamesUsers.LastLoginDate];
                }
                IfMustChangePassword = (bool)oRow[TableColumnNamesUsers.IfMustChangePassword];
                WrongLoginCounter = (int)oRow[TableColumnNamesUsers.WrongLoginCounter];
                UserName = oRow[TableColumnNamesUsers.UserName].ToString();
                PersonalId = oRow[TableColumnNamesUsers.PersonalId].ToString();
                FirstName = oRow[TableColumnNamesUsers.FirstName].ToString();
                LastName = oRow[TableColumnNamesUsers.LastName].ToString();
                EMail = oRow[TableColumnNamesUsers.EMail].ToString();
                // The three stored hashes are kept so they can be compared at login and written
                // back unchanged by later saves.
                PasswordMd5Hash = oRow[TableColumnNamesUsers.UserPassword].ToString();
                PasswordVisiWinHash = oRow[TableColumnNamesUsers.UserPasswordVisiWin].ToString();
                PasswordWebSeasonHash = oRow[TableColumnNamesUsers.UserPasswordWebSeason].ToString();
                PasswordChangeDate = (DateTime)oRow[TableColumnNamesUsers.PasswordChangeDate];
                IsActiveForDefiniteTime = (bool)oRow[TableColumnNamesUsers.IsActiveForDefiniteTime];
                if (!string.IsNullOrEmpty(oRow[TableColumnNamesUsers.ActiveDayStart].ToString()))
                {
                    ActiveDayStart = (DateTime)oRow[TableColumnNamesUsers.ActiveDayStart];
                }
                if (!string.IsNullOrEmpty(oRow[TableColumnNamesUsers.ActiveDayEnd].ToString()))
                {
                    ActiveDayEnd = (DateTime)oRow[TableColumnNamesUsers.ActiveDayEnd];
                }
                IsInactiveForDefiniteTime = (bool)oRow[TableColumnNamesUsers.IsInactiveForDefiniteTime];
                if (!string.IsNullOrEmpty(oRow[TableColumnNamesUsers.InactiveDayStart].ToString()))
                {
                    InactiveDayStart = (DateTime)oRow[TableColumnNamesUsers.InactiveDayStart];
                }
                if (!string.IsNullOrEmpty(oRow[TableColumnNamesUsers.InactiveDayEnd].ToString()))
                {
                    InactiveDayEnd = (DateTime)oRow[TableColumnNamesUsers.InactiveDayEnd];
                }
                CreatedDate = (DateTime)oRow[TableColumnNamesUsers.CreatedDate];
                ChangedDate = (DateTime)oRow[TableColumnNamesUsers.ChangedDate];
            }

            // Rebuilding Settings and Rights here also replaces any unsaved in-memory changes to
            // them with the stored state.
            if (UserId > 0)
            {
                Settings = new UserSettings(UserId);
                Rights = new UserRights(UserId);
            }
        }

        /// <summary>
        /// Checks the old password for ChangePassword. A wrong password raises WrongLoginCounter
        /// and saves it; unlike AuthenticationAndValidation, it sets IsLocked at the limit even for
        /// system users. With MaxLogins 3 and the counter at 2, one more wrong password gives 3 and
        /// locks the account. Exceptions become a failed Return carrying the exception message.
        /// </summary>
        private Return IsUserAndPasswordValid(string sPasswordClear)
        {
            try
            {
                if (UserId > 0)
                {
                    // Plain string comparison of hash texts, so the stored hash must use the same
                    // format and case that ComputeMd5Hash produces.
                    if (PasswordMd5Hash.Equals(AdditionalFunctions.ComputeMd5Hash(sPasswordClear)))
                    {
                        return new Return(true, Resources.resUserAndPasswordCorrect);
                    }
                    
                    WrongLoginCounter++;
                    if (WrongLoginCounter >= Settings.MaxLogins.Value)
                    {
                        IsLocked = true;
                    }
                    // Saves the counter and lock state without the validation and exports that
                    // SetUser performs.
                    SetUserWithoutChangeDate();

                    return new Return(false, Resources.resPasswordWrong);
                }
                
                return new Return(false, Resources.resUserNotExist);
            }
            catch (Exception ex)
            {
                return new Return(false, ex.Message);
            }
        }

        /// <summary>
        /// Returns 1 for logged in and 2 for logged in with an expiry warning. Failure codes are -1
        /// (wrong password, locked or no user), -2 (inactive), -3 (inside the inactive window or
        /// outside the active window), -5 (password must change), -6 (deleted) and -7 (group not
        /// valid). The password is checked before any account state, and a correct password resets
        /// the counter even if the account is then refused.
        /// </summary>
        [PublicAPI]
        public Return<int> AuthenticationAndValidation(string sUserPassword)
        {
            try
            {
                // Taken once so that every window and age check in this call uses the same
                // instant.
                var dNow = DateTime.Now;

                if (UserId > 0)
                {
                    //Benutzername und Passwort stimmen überein
                    if (PasswordMd5Hash.Equals(AdditionalFunctions.ComputeMd5Hash(sUserPassword)))
                    {
                        // Reset and saved before the account checks, so a correct password clears
                        // the counter even when login is then refused.
                        WrongLoginCounter = 0;
                        SetUserWithoutChangeDate();

                        // Length of a password's validity in whole days, taken from the user's
                        // settings.
                        var tsValidityTimePassword = new TimeSpan(Settings.PasswordValidityDays.Value, 0, 0, 0);

                        // System users skip the account checks and go straight to the password-age
                        // test after this block.
                        if (!_business.IsUserSystem(UserId))
                        {
                            //gesperrt, gelöscht, deaktiviert?
                            if (_business.IsGroupValid(GroupId))
                            {
                                if (!IsDeleted)
                                {
                                    if (!IsLocked)
                                    {
                                        if (IsActive)
                                        {
                                            // Reached only while IsActive is true, so the inactive
                                            // window can still block an otherwise active user.
                                            if (IsInactiveForDefiniteTime && AdditionalFunctions.IsDateInPeriod(InactiveDayStart, InactiveDayEnd, dNow))
                                            {
                                                return new Return<int>(false, Resources.resUserIsTemporarilyDeactivated, -3);
                                            }
                                            // End of today (23:59:59) minus the change time. With
                                            // 90 validity days and a change at 10:00 on day 0, the
                                            // value on day 89 is 89 days 13:59:59, which passes;
                                            // on day 90 it is 90 days 13:59:59, which forces a
                                            // change. IfMustChangePassword forces it regardless of
                                            // age.
                                            if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword || IfMustChangePassword)
                                            {
                                                return new Return<int>(false, Resources.resUserMustChangePassword, -5);
                                            }

                                            //Passwortvalidierung
                                            SetIsLoggedIn(true);

                                            var tsPassswordChangeRemaining = new TimeSpan(Settings.PasswordChangeRemaining.Value, 0, 0, 0);
                                            // The change day at 23:59:59 plus the validity days;
                                            // with 90 days the password expires at the end of day
                                            // 90.
                                            var dPasswordExpireDate = new DateTime(PasswordChangeDate.Year, PasswordChangeDate.Month, PasswordChangeDate.Day, 23, 59, 59).AddDays(Settings.PasswordValidityDays.Value);

                                            // The warning starts PasswordChangeRemaining days
                                            // before expiry: with 90 validity and 10 remaining
                                            // days, it applies from day 80 on. The remaining-days
                                            // figure in the message is the whole-day part of the
                                            // expiry time minus now, so parts of a day are
                                            // dropped.
                                            if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword - tsPassswordChangeRemaining)
                                            {
                                                const bool actual = true;
                                                // ReSharper disable once UselessBinaryOperation
                                                return new Return<int>(
                                                    actual,
                                                    Resources.resIsLoggedIn + Resources.Combination + Resources.resPasswordExpiresOn_ + Resources.Combination + dPasswordExpireDate.ToShortDateString().ToString(Thread.CurrentThread.CurrentUICulture) + Resources.Combination + Resources.ClipOn + (dPasswordExpireDate - DateTime.Now).Days + Resources.Combination + Resources.resDays + Resources.ClipTo,
                                                    2);
                                            }

                                            return new Return<int>(true, Resources.resIsLoggedIn, 1);
                                        }
                                        // An inactive user can still log in when a definite active
                                        // period is set and now lies inside it; otherwise the -2
                                        // return below applies.
                                        if (IsActiveForDefiniteTime)
                                        {
                                            if (!AdditionalFunctions.IsDateInPeriod(ActiveDayStart, ActiveDayEnd, dNow))
                                            {
                                                return new Return<int>(false, Resources.resValidityTimeIsExpired, -3);
                                            }                                                    //Passwortvalidierung
                                            if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword || IfMustChangePassword)
                                            {
                                                return new Return<int>(false, Resources.resUserMustChangePassword, -5);
                                            }

                                            SetIsLoggedIn(true);

                                            var tsPassswordChangeRemaining = new TimeSpan(Settings.PasswordChangeRemaining.Value, 0, 0, 0);
                                            var dPasswordExpireDate = new DateTime(PasswordChangeDate.Year, PasswordChangeDate.Month, PasswordChangeDate.Day, 23, 59, 59).AddDays(Settings.PasswordValidityDays.Value);

                                            if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword - tsPassswordChangeRemaining)
                                            {
                                                const bool actual = true;
                                                // ReSharper disable once UselessBinaryOperation
                                                return new Return<int>(
                                                    actual,
                                                    Resources.resIsLoggedIn + Resources.Combination + Resources.resPasswordExpiresOn_ + Resources.Combination + dPasswordExpireDate.ToShortDateString().ToString(Thread.CurrentThread.CurrentUICulture) + Resources.Combination + Resources.ClipOn + (dPasswordExpireDate - DateTime.Now).Days + Resources.Combination + Resources.resDays + Resources.ClipTo,
                                                    2);
                                            }

                                            return new Return<int>(true, Resources.resIsLoggedIn, 1);
                                        }
                                                                          
                                        // IsActive is false and no active window is set.
                                        return new Return<int>(false, Resources.resUserIsTemporarilyDeactivated, -2);
                                    }
                                    return new Return<int>(false, Resources.resUserIsLocked, -1);
                                }

                                return new Return<int>(false, Resources.resUserIsDeleted, -6);
                            }

                            return new Return<int>(false, Resources.resGroupNotValid, -7);
                        }

                        // System users: only the password age and the forced-change flag can
                        // refuse login.
                        if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword || IfMustChangePassword)
                        {
                            return new Return<int>(false, Resources.resUserMustChangePassword, -5);
                        }

                        // System users are marked logged in without the expiry warning, so they
                        // only ever get code 1 on success.
                        SetIsLoggedIn(true);

                        return new Return<int>(true, Resources.resIsLoggedIn, 1);
                    }
                    //Benutzername und Passwort stimmen nicht überein
                    WrongLoginCounter++;
                    // With MaxLogins 3, the third consecutive wrong password brings the counter to
                    // 3, locks the account and returns resUserWasLocked.
                    if (!_business.IsUserSystem(UserId) && WrongLoginCounter >= Settings.MaxLogins.Value)
                    {
                        IsLocked = true;
                        SetUserWithoutChangeDate();
                        return new Return<int>(false, Resources.resUserWasLocked, -1);
                    }
                    SetUserWithoutChangeDate();
                    return new Return<int>(false, Resources.resUserOrPasswordNotValid, -1);
                }

                // An unstored user (UserId not positive) gets the same code and message as a wrong
                // password.
                return new Return<int>(false, Resources.resUserOrPasswordNotValid, -1);

            }
            catch (Exception exc)
            {
                // Exceptions become a failed result carrying the exception message and no explicit
                // code.
                return new Return<int>(false, exc.Message);
            }
        }

        /// <summary>
        /// Runs the same account ladder and codes as AuthenticationAndValidation for an already
        /// known user, but without a password. It changes neither IsLoggedIn nor the wrong-login
        /// counter and writes nothing. An unstored user gives -1 with resUserNotExist.
        /// </summary>
        [PublicAPI]
        public Return<int> CheckValidation()
        {
            try
            {
                var dNow = DateTime.Now;

                if (UserId > 0)
                {
                    var tsValidityTimePassword = new TimeSpan(Settings.PasswordValidityDays.Value, 0, 0, 0);

                    if (!_business.IsUserSystem(UserId))
                    {
                        if (_business.IsGroupValid(GroupId))
                        {
                            if (!IsDeleted)
                            {
                                if (!IsLocked)
                                {
                                    if (IsActive)
                                    {
                                        if (IsInactiveForDefiniteTime && AdditionalFunctions.IsDateInPeriod(InactiveDayStart, InactiveDayEnd, dNow))
                                        {
                                            return new Return<int>(false, Resources.resUserIsTemporarilyDeactivated, -3);
                                        }
                                        // Same end-of-day age test as at login: elapsed time from
                                        // PasswordChangeDate to 23:59:59 today against the
                                        // validity days.
                                        if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword || IfMustChangePassword)
                                        {
                                            return new Return<int>(false, Resources.resUserMustChangePassword, -5);
                                        }

                                        var tsPassswordChangeRemaining = new TimeSpan(Settings.PasswordChangeRemaining.Value, 0, 0, 0);
                                        var dPasswordExpireDate = new DateTime(PasswordChangeDate.Year, PasswordChangeDate.Month, PasswordChangeDate.Day, 23, 59, 59).AddDays(Settings.PasswordValidityDays.Value);

                                        // Code 2 still counts as valid; the message adds the
                                        // expiry date and the days left.
                                        if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword - tsPassswordChangeRemaining)
                                        {
                                            const bool actual = true;
                                            // ReSharper disable once UselessBinaryOperation
                                            return new Return<int>(
                                                actual,
                                                Resources.resUserIsValid + Resources.Combination + Resources.resPasswordExpiresOn_ + Resources.Combination + dPasswordExpireDate.ToShortDateString().ToString(Thread.CurrentThread.CurrentUICulture) + Resources.Combination + Resources.ClipOn + (dPasswordExpireDate - DateTime.Now).Days + Resources.Combination + Resources.resDays + Resources.ClipTo,
                                                2);
                                        }

                                        return new Return<int>(true, Resources.resUserIsValid, 1);
                                    }
                                    if (IsActiveForDefiniteTime)
                                    {
                                        if (!AdditionalFunctions.IsDateInPeriod(ActiveDayStart, ActiveDayEnd, dNow))
                                        {
                                            return new Return<int>(false, Resources.resValidityTimeIsExpired, -3);
                                        }                                                    //Passwortvalidierung
                                        if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword || IfMustChangePassword)
                                        {
                                            return new Return<int>(false, Resources.resUserMustChangePassword, -5);
                                        }

                                        var tsPassswordChangeRemaining = new TimeSpan(Settings.PasswordChangeRemaining.Value, 0, 0, 0);
                                        var dPasswordExpireDate = new DateTime(PasswordChangeDate.Year, PasswordChangeDate.Month, PasswordChangeDate.Day, 23, 59, 59).AddDays(Settings.PasswordValidityDays.Value);

                                        if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword - tsPassswordChangeRemaining)
                                        {
                                            const bool actual = true;
                                            // ReSharper disable once UselessBinaryOperation
                                            return new Return<int>(
                                                actual,
                                                Resources.resUserIsValid + Resources.Combination + Resources.resPasswordExpiresOn_ + Resources.Combination + dPasswordExpireDate.ToShortDateString().ToString(Thread.CurrentThread.CurrentUICulture) + Resources.Combination + Resources.ClipOn + (dPasswordExpireDate - DateTime.Now).Days + Resources.Combination + Resources.resDays + Resources.ClipTo,
                                                2);
                                        }
                                        
                                        return new Return<int>(true, Resources.resUserIsValid, 1);
                                    }
                                    return new Return<int>(false, Resources.resUserIsTemporarilyDeactivated, -2);
                                }
                                return new Return<int>(false, Resources.resUserIsLocked, -1);
                            }
                            return new Return<int>(false, Resources.resUserIsDeleted, -6);
                        }
                        return new Return<int>(false, Resources.resGroupNotValid, -7);
                    }

                    // System users are judged only by password age and the forced-change flag.
                    if (dNow.Date.AddDays(1).AddSeconds(-1) - PasswordChangeDate >= tsValidityTimePassword || IfMustChangePassword)
                    {
                        return new Return<int>(false, Resources.resUserMustChangePassword, -5);
                    }

                    return new Return<int>(true, Resources.resUserIsValid, 1);
                }

                return new Return<int>(false, Resources.resUserNotExist, -1);
            }
            catch (Exception exc)
            {
                return new Return<int>(false, exc.Message);
            }
        }

        /// <summary>
        /// Validates the new password in this order: old password correct (-1), confirmation
        /// matches (-2), minimum length (-5), not on the invalid-password list (-6), then the
        /// IsPart11 rules, which require it to differ from the user name (-3), differ from the old
        /// password (-4), pass the complexity test (-7) and not match a stored old hash (-8). Then
        /// it saves; -9 means the save failed, 1 means success.
        /// </summary>
        [PublicAPI]
        public Return ChangePassword(string sOldPasswordClear, string sNewPasswordClear, string sConfirmPasswordClear)
        {
            try
            {
                // A wrong old password here also counts as a failed login and can lock the
                // account.
                if (IsUserAndPasswordValid(sOldPasswordClear).Successful)
                {
                    if (sNewPasswordClear.Equals(sConfirmPasswordClear))
                    {
                        // The new password must meet both the per-user setting and the global
                        // minimum; the larger of the two wins.
                        if (sNewPasswordClear.Length >= Settings.PasswordLength.Value && sNewPasswordClear.Length >= AdditionalFunctions.MinPasswordLenght)
                        {
                            // The invalid-password list is compared with the clear text exactly,
                            // so case and spacing must match an entry.
                            if (_business.GetInvalidPasswordAll().Rows.Cast<DataRow>().Any(dr => dr[TableColumnNamesInvalidPasswords.InvalidPasswordClear].Equals(sNewPasswordClear)))
                            {
                                return new Return<int>(false, Resources.resNewPasswordIsNotAllowed, -6);
                            }

                            if (AdditionalFunctions.IsPart11)
                            {
                                if (!UserName.Equals(sNewPasswordClear))
                                {
                                    if (!sOldPasswordClear.Equals(sNewPasswordClear))
                                    {
                                        if (_business.IsPasswordComplex(sNewPasswordClear))
                                        {
                                            var dt = _business.GetPasswordsOld(UserId);
                                            var sNewPasswordMd5 = AdditionalFunctions.ComputeMd5Hash(sNewPasswordClear);
                                            // The history stores MD5 hashes, so the new password
                                            // is hashed before the lookup.
                                            if (dt.Rows.Cast<DataRow>().Any(dr => dr[TableColumnNamesOldPasswords.Md5Hash].Equals(sNewPasswordMd5)))
                                            {
                                                return new Return<int>(false, Resources.resNewPasswordAlreadyUsedInThePast, -8);
                                            }
                                        }
                                        else
                                        {
                                            return new Return<int>(false, Resources.resNewPasswordNotComplexEnough, -7);
                                        }
                                    }
                                    else
                                    {
                                        return new Return<int>(false, Resources.resNewPasswordAndOldPasswordSame, -4);
                                    }
                                }
                                else
                                {
                                    return new Return<int>(false, Resources.resPasswordAndUserMustBeDifferent, -3);
                                }
                            }

                            // Cleared before saving so that the row written by
                            // SetPasswordWithoutValidation no longer forces a change.
                            IfMustChangePassword = false;
                            if (SetPasswordWithoutValidation(sNewPasswordClear, sConfirmPasswordClear).Successful)
                            {
                                if (AdditionalFunctions.IsPart11)
                                {
                                    // By this point SetPasswordWithoutValidation and the reload in
                                    // SetUser have replaced the hashes, so the entry written holds
                                    // the new password's MD5 hash. A later change back to this
                                    // same password is then caught by the history check. The entry
                                    // is written only when all three hashes are non-empty, and the
                                    // result of Set is not used.
                                    if (!PasswordMd5Hash.Equals("") && !PasswordVisiWinHash.Equals("") && !PasswordWebSeasonHash.Equals(""))
                                    {
                                        var op = new OldPassword();
                                        {
                                            op.UserId = UserId;
                                            op.Md5Hash = PasswordMd5Hash;
                                        }
                                        // ReSharper disable once ReturnValueOfPureMethodIsNotUsed
                                        op.Set().Successful.ToString();
                                    }
                                }

                                return new Return<int>(true, Resources.resPasswordIsChanged +
                                                         Resources.newLine + Resources.resPasswordValidityRenewed, 1);
                            }

                            return new Return<int>(false, Resources.resIOError, -9);
                        }

                        return new Return<int>(false, Resources.resNewPasswordTooShort, -5);
                    }

                    return new Return<int>(false, Resources.resPasswordConfirmationWrong, -2);
                }

                return new Return<int>(false, Resources.resUserOrPasswordNotValid, -1);
            }
            catch (Exception exc)
            {
                return new Return<int>(false, exc.Message);
            }
        }

        /// <summary>
        /// Replaces all three hashes and the change date without any strength or history rules. The
        /// only check is that both texts are equal. For a stored user it saves through SetUser and
        /// passes on its failure. For a new user the hashes stay in memory until SetUser is called.
        /// </summary>
        [PublicAPI]
        public Return SetPasswordWithoutValidation(string sNewPasswordClear, string sConfirmPasswordClear)
        {
            try
            {
                if (sNewPasswordClear.Equals(sConfirmPasswordClear))
                {
                    _passwordClear = sNewPasswordClear;
                    PasswordMd5Hash = AdditionalFunctions.ComputeMd5Hash(_passwordClear);
                    PasswordVisiWinHash = AdditionalFunctions.ComputeVisiWinHash(_passwordClear);
                    // This hash takes the current UserName as input, so it has to be set after the
                    // final user name is known.
                    PasswordWebSeasonHash = WebSeasonUserManagement.UserManagement.GenerateHash(UserName, _passwordClear);
                    // Resets the password age, which restarts the expiry and warning periods for
                    // the login checks.
                    PasswordChangeDate = DateTime.Now;

                    if (UserId > 0)
                    {
                        Return retSetUser = SetUser();
                        if (!retSetUser.Successful)
                        {
                            return retSetUser;
                        }
                    }
                    return new Return(true, Resources.resPasswordIsChanged);
                }

                return new Return(false, Resources.resPasswordConfirmationWrong);
            }
            catch (Exception exc)
            {
                return new Return(false, exc.Message);
            }
        }

        /// <summary>
        /// LastLoginDate is stamped only on login, so logging out keeps the time of the last login.
        /// The flag is written to the database only for stored users.
        /// </summary>
        [PublicAPI]
        public void SetIsLoggedIn(bool bIsLoggedIn)
        {
            IsLoggedIn = bIsLoggedIn;
            if (IsLoggedIn)
            {
                LastLoginDate = DateTime.Now;
            }
            if (UserId > 0)
            {
                _business.SetUserIsLoggedIn(this);
            }
        }

        /// <summary>
        /// Counts any row returned for the name, including this user's own row, unlike the
        /// duplicate check in SetUser.
        /// </summary>
        [PublicAPI]
        public bool IsNewUserNameExists(string sUserName)
        {
            if (_business.GetUser(sUserName).Rows.Count > 0)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Writes through the business layer directly because SetUser refuses any user whose
        /// IsDeleted is true. Returns false for an unstored user or a failed save. Both rights
        /// files are exported on background threads that are not awaited.
        /// </summary>
        [PublicAPI]
        public bool SetDeleted()
        {
            if (UserId > 0)
            {
                IsDeleted = true;
                if (_business.SetUser(this).Successful)
                {
                    new Thread(() =>
                    {
                        var exportToVisiWin = new ExportToVisiWin();
                        exportToVisiWin.ExportRightsFile();
                    }).Start();
                    new Thread(() =>
                    {
                        var exportToWebSeason = new ExportToWebSeason();
                        exportToWebSeason.ExportRightsFile();
                    }).Start();
               
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the settings and rights with the ones derived from the new group, then carries
        /// over each of the user's own chamber rights that are not inherited. Chamber entries
        /// missing from the new group's rights are added only if at least one right was copied into
        /// them. Nothing is saved until SetUser is called.
        /// </summary>
        [PublicAPI]
        public void ChangeGroup(long lGroupId)
        {
            GroupId = lGroupId;
            Settings = new UserSettings(UserId, lGroupId);
            var tempRights = new UserRights(UserId, lGroupId);

            foreach (var rightsSource in Rights.ChamberRights)
            {
                var externalId = rightsSource.ExternalId;
                if (tempRights.ChamberRights.Contains(externalId))
                {
                    // An entry with ExternalId 0 is not merged into the group's existing entry.
                    if (rightsSource.ExternalId != 0)
                    {
                        CopyChamberRightsIfNeeded(rightsSource, tempRights.ChamberRights[externalId]);
                    }
                }
                else
                {
                    var newChamberRight = new UserRightsChamber {ExternalId = externalId};
                    if (CopyChamberRightsIfNeeded(rightsSource, newChamberRight))
                    {
                        tempRights.ChamberRights.Add(newChamberRight);
                    }
                }

            }
            // Rights are swapped only after the merge, so Rights.ChamberRights is never changed
            // while it is being enumerated.
            Rights = tempRights;
        }

        /// <summary>
        /// Uses the non-short-circuit | so all ten copies run even after one returns true; with ||
        /// the copying would stop at the first copied right. The result is true when at least one
        /// right was copied.
        /// </summary>
        private bool CopyChamberRightsIfNeeded(UserRightsChamber rightsSource, UserRightsChamber rightsTarget)
        {
            return copyChamberRightIfNeeded(rightsSource.ChangeChamberConfiguration, rightsTarget.ChangeChamberConfiguration) |
                   copyChamberRightIfNeeded(rightsSource.ChangeValues, rightsTarget.ChangeValues) |
                   copyChamberRightIfNeeded(rightsSource.StartPrograms, rightsTarget.StartPrograms) |
                   copyChamberRightIfNeeded(rightsSource.EditPrograms, rightsTarget.EditPrograms) |
                   copyChamberRightIfNeeded(rightsSource.QuitErrors, rightsTarget.QuitErrors) |
                   copyChamberRightIfNeeded(rightsSource.ChangeAlarmsWarnings, rightsTarget.ChangeAlarmsWarnings)|
                   copyChamberRightIfNeeded(rightsSource.DownloadPrograms, rightsTarget.DownloadPrograms) |
                   copyChamberRightIfNeeded(rightsSource.ArchivingData, rightsTarget.ArchivingData) | 
                   copyChamberRightIfNeeded(rightsSource.UseScheduler, rightsTarget.UseScheduler) |
                   copyChamberRightIfNeeded(rightsSource.ReadProcessData, rightsTarget.ReadProcessData)
                ;
        }

        /// <summary>
        /// Copies a right only when Id and Name match on both sides. Inherited source rights are
        /// skipped because the new group supplies them. Returns true only when a value was copied.
        /// </summary>
        private bool copyChamberRightIfNeeded(UserRight rightSource, UserRight rightTarget)
        {
            if (rightTarget.Id == rightSource.Id && rightTarget.Name == rightSource.Name)
            {
                if (rightSource.InheritFromGroup)
                {
                    return false;
                }
                rightTarget.InheritFromGroup = rightSource.InheritFromGroup;
                rightTarget.Value = rightSource.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refuses deleted users, empty names, names over MaxUsernameLength and names already held
        /// by another id. It then saves settings first so SettingsId is known before the user row
        /// is written, and saves the user so a new id can be given to Rights before its rows are
        /// stored. On full success it reloads the row, starts both rights exports on background
        /// threads and joins the three messages.
        /// </summary>
        [PublicAPI]
        public Return SetUser()
        {
            if (IsDeleted)
            {
                return new Return(false, Resources.resUserIsDeleted + Resources.newLine +
                                         Resources.resChangesNotPossible);
            }

            if (String.IsNullOrEmpty(UserName))
            {
                return new Return(false, Resources.resUserMustNotBeEmpty);
            }

            if (UserName.Length > AdditionalFunctions.MaxUsernameLength)
            {
                return new Return(false, string.Format(Resources.resUserNameToLong, AdditionalFunctions.MaxUsernameLength));
            }

            var dtSameName = _business.GetUser(UserName);
            // Only the first row with this name is compared, and for a new user (id -1) any stored
            // row with the name is a clash.
            if (dtSameName.Rows.Count > 0 && (long)dtSameName.Rows[0][TableColumnNamesUsers.UserId] != UserId)
            {
                return new Return(false, Resources.resUserAlreadyExist);
            }


            var retSettingsId = Settings.SetSettings();
            // A new settings id is adopted only while none is linked, so an existing link is never
            // replaced.
            if (SettingsId.Equals(-1) && retSettingsId.Successful && retSettingsId.Data > 0)
            {
                SettingsId = retSettingsId.Data;
            }

            var retUserId = _business.SetUser(this);
            if (UserId.Equals(-1) && retUserId.Successful && retUserId.Data > 0)
            {
                UserId = retUserId.Data;
                // Rights must know the new id before SetRights, or their rows would be stored
                // under -1.
                Rights.UserId = retUserId.Data;
            }

            var retRight = Rights.SetRights();

            if (retSettingsId.Successful && retUserId.Successful && retRight.Successful)
            {
                // The reload picks up values filled in by the database, such as the group name and
                // the created and changed dates.
                LoadUser(_business.GetUser(UserId));

                new Thread(() =>
                {
                    var exportToVisiWin = new ExportToVisiWin();
                    exportToVisiWin.ExportRightsFile();
                }).Start();
                new Thread(() =>
                {
                    var exportToWebSeason = new ExportToWebSeason();
                    exportToWebSeason.ExportRightsFile();
                }).Start();

                return new Return(true,
                    retUserId.Message + Resources.newLine +
                    retSettingsId.Message + Resources.newLine +
                    retRight.Message);
            }

            // On failure only the user-row message is returned, even when the settings or rights
            // step was the one that failed.
            return new Return(false, retUserId.Message);
        }

        /// <summary>
        /// Same order of writes as SetUser but passes false to the business layer's SetUser. It
        /// skips the deleted, name and duplicate checks and starts no exports. Login bookkeeping
        /// uses it to store the counter and lock state. All three messages are returned on failure
        /// too.
        /// </summary>
        [PublicAPI]
        private Return SetUserWithoutChangeDate()
        {
            var retSettingsId = Settings.SetSettings();
            if (SettingsId.Equals(-1) && retSettingsId.Successful && retSettingsId.Data > 0)
            {
                SettingsId = retSettingsId.Data;
            }

            var retUserId = _business.SetUser(this, false);
            if (UserId.Equals(-1) && retUserId.Successful && retUserId.Data > 0)
            {
                UserId = retUserId.Data;
                Rights.UserId = retUserId.Data;
            }

            var retRight = Rights.SetRights();

            if (retSettingsId.Successful && retUserId.Successful && retRight.Successful)
            {
                LoadUser(_business.GetUser(UserId));
                return new Return(true,
                    retUserId.Message + Resources.newLine +
                    retSettingsId.Message + Resources.newLine +
                    retRight.Message);
            }

            return new Return(false, retUserId.Message + Resources.newLine +
                                     retSettingsId.Message + Resources.newLine +
                                     retRight.Message);
        }
    }
}

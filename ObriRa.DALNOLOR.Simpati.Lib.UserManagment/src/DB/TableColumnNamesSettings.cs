/*
 * Names the settings table and its columns for password length, auto logoff, maximum logins,
 * password validity days and remaining password changes, as constant strings. settingsId is
 * spelled the same way here as in the groups and users tables.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesSettings
    {
        public static string TableName
        {

            get { return "[Settings]"; }
        }
        public static string SettingsId
        {

            get { return "settingsId"; }
        }
        public static string PasswordLength
        {

            get { return "passwordLength"; }
        }
        public static string AutoLogoff
        {

            get { return "autoLogoff"; }
        }
        public static string MaxLogins
        {

            get { return "maxLogins"; }
        }
        public static string PasswordValidityDays
        {

            get { return "passwordValidityDays"; }
        }
        public static string PasswordChangeRemaining
        {

            get { return "passwordChangeRemaining"; }
        }
    }
}

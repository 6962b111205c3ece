/*
 * Names the SettingsSpecificAdvanced table and its columns: a setting name, a user id and value, a
 * group id and value, and an inherit flag. Apart from inherit, which matches
 * RightsSpecificAdvanced, every column name starts with settings.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesSettingsSpecificAdvanced
    {
        public static string TableName
        {

            get { return "[SettingsSpecificAdvanced]"; }
        }
        public static string SettingsName
        {

            get { return "settingsName"; }
        }
        public static string SettingsUserId
        {

            get { return "settingsUserId"; }
        }
        public static string SettingsUserValue
        {

            get { return "settingsUserValue"; }
        }
        public static string SettingsGroupId
        {

            get { return "settingsGroupId"; }
        }
        public static string SettingsGroupValue
        {

            get { return "settingsGroupValue"; }
        }
        public static string Inherit
        {

            get { return "inherit"; }
        }
    }
}

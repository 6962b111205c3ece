/*
 * Gives fixed names for the groups table and its columns, including a settingsId column spelled
 * the same as the settings table's key. Each getter returns the same literal on every call, so
 * callers can use these names freely in SQL text or DataRow lookups.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesGroups
    {
        public static string TableName
        {

            get { return "[Groups]"; }
        }
        public static string GroupId
        {

            get { return "groupId"; }
        }
        public static string SettingsId
        {

            get { return "settingsId"; }
        }
        public static string GroupName
        {

            get { return "groupName"; }
        }
        public static string IsActive
        {

            get { return "isActive"; }
        }
        public static string IsDeleted
        {

            get { return "isDeleted"; }
        }
        public static string CreatedDate
        {

            get { return "createdDate"; }
        }
        public static string ChangedDate
        {

            get { return "changedDate"; }
        }
    }
}

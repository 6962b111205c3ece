/*
 * Holds the table and column names for the table that links groups to rights as read-only string
 * properties; the table name is wrapped in square brackets for SQL, while the column names are
 * returned bare.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesGroupRightConnector
    {
        public static string TableName
        {

            get { return "[GroupRightConnector]"; }
        }
        public static string GroupId
        {

            get { return "groupId"; }
        }
        public static string RightId
        {

            get { return "rightId"; }
        }
        public static string RightExtension
        {

            get { return "rightExtension"; }
        }
        public static string TheRight
        {

            get { return "theRight"; }
        }
        public static string RightDescription
        {

            get { return "rightDescription"; }
        }
    }
}

/*
 * Names the table that links users to rights and its columns. Apart from userId in place of
 * groupId, the column set and spellings match the group-right connector table, so the
 * right-related names are interchangeable between the two.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesUserRightConnector
    {
        public static string TableName
        {

            get { return "[UserRightConnector]"; }
        }
        public static string UserId
        {

            get { return "userId"; }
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

/*
 * Names the rights table and its columns as constant strings for SQL and row access; only the
 * table name is bracket-quoted.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesRights
    {
        public static string TableName
        {

            get { return "[Rights]"; }
        }
        public static string RightId
        {

            get { return "rightId"; }
        }
        /// <summary>
        /// Both the property and the returned column name contain the letter ä, so the file's
        /// encoding must preserve it for lookups to match.
        /// </summary>
        public static string Präfix
        {

            get { return "präfix"; }
        }
        public static string RightName
        {

            get { return "rightName"; }
        }
        public static string IsActive
        {

            get { return "isActive"; }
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

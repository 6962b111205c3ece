/*
 * Names the old-passwords table and its columns, which pair a userId with an MD5Hash value and a
 * createdDate; the table name is bracket-quoted, and the column names are plain.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesOldPasswords
    {
        public static string TableName
        {

            get { return "[OldPasswords]"; }
        }

        public static string UserId
        {

            get { return "userId"; }
        }

        public static string Md5Hash
        {

            get { return "MD5Hash"; }
        }

        public static string CreatedDate
        {

            get { return "createdDate"; }
        }
    }
}

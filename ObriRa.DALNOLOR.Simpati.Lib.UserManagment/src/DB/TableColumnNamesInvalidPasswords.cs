/*
 * Names the invalid-passwords table and its two columns; the table name is bracket-quoted for SQL,
 * and the column names are plain.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesInvalidPasswords
    {
        public static string TableName
        {
            get { return "[InvalidPasswords]"; }
        }

        public static string InvalidPasswordId
        {
            get { return "invalidPasswordId"; }
        }

        public static string InvalidPasswordClear
        {
            get { return "invalidPasswordClear"; }

        }
    }
}

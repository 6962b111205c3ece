/*
 * Names the manipulation table and its manipulationId, serialNr and checksumValue columns as
 * constant strings, with only the table name wrapped in square brackets.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesManipulation
    {
        public static string TableName
        {

            get { return "[Manipulation]"; }
        }
        public static string ManipulationId
        {

            get { return "manipulationId"; }
        }
        public static string SerialNr
        {

            get { return "serialNr"; }
        }
        public static string ChecksumValue
        {

            get { return "checksumValue"; }
        }
    }
}

/*
 * Supplies the chambers table name and its column names as fixed strings, so every SQL text or row
 * lookup uses one spelling; the table name is bracket-quoted, the column names are bare.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesChambers
    {
        public static string TableName
        {

            get { return "[Chambers]"; }
        }
        public static string ChamberId
        {

            get { return "chamberId"; }
        }
        public static string ExternalId
        {

            get { return "externalId"; }
        }
        public static string ChamberName
        {

            get { return "chamberName"; }
        }
        public static string EnableUrc
        {
            get { return "enableURC"; }
        }
        public static string SyncUrc
        {
            get { return "syncURC"; }
        }
    }
}

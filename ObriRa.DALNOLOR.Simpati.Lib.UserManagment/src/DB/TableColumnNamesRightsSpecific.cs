/*
 * Names the RightsSpecific table and its four columns for a right's id, name, extension and value;
 * rightId, rightExtension and theRight are spelled as in the two connector tables.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesRightsSpecific
    {
        public static string TableName
        {

            get { return "[RightsSpecific]"; }
        }
        public static string RightId
        {

            get { return "rightId"; }
        }
        public static string RightName
        {

            get { return "rightName"; }
        }
        public static string RightExtension
        {

            get { return "rightExtension"; }
        }
        public static string TheRight
        {

            get { return "theRight"; }
        }
    }
}

/*
 * Names the RightsSpecificAdvanced table and its columns. UserRights reads loaded rows by several
 * of these names: it uses rightExtension to tell system rights from chamber rights, and inherit to
 * choose between rightGroupValue and rightUserValue.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesRightsSpecificAdvanced
    {
        public static string TableName
        {

            get { return "[RightsSpecificAdvanced]"; }
        }
        public static string RightId
        {

            get { return "rightId"; }
        }
        public static string RightName
        {

            get { return "rightName"; }
        }
        /// <summary>
        /// UserRights treats the exact text -2 as a system right; for any other value it reads a
        /// chamber id after the first '#'.
        /// </summary>
        public static string RightExtension
        {

            get { return "rightExtension"; }
        }
        public static string UserId
        {

            get { return "userId"; }
        }
        public static string RightUserValue
        {

            get { return "rightUserValue"; }
        }
        public static string FromAllChamber
        {

            get { return "fromAllChamber"; }
        }
        public static string GroupId
        {

            get { return "groupId"; }
        }
        public static string RightGroupValue
        {

            get { return "rightGroupValue"; }
        }
        public static string Inherit
        {

            get { return "inherit"; }
        }
    }
}

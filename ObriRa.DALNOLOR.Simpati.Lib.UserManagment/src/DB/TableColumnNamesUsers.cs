/*
 * Names the users table and each of its columns as constant strings. They cover identity and
 * contact fields, links to a settings row and a group, status flags, two date windows, login
 * tracking and password data. The table name is bracket-quoted for SQL, while the column names are
 * returned bare. settingsId and groupId are spelled as in the settings and groups tables, and
 * isActive, isDeleted, createdDate and changedDate as in the groups table.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB
{
    public static class TableColumnNamesUsers
    {
        public static string TableName
        {

            get { return "[Users]"; }
        }
        public static string UserId
        {

            get { return "userId"; }
        }
        public static string SettingsId
        {

            get { return "settingsId"; }
        }
        public static string GroupId
        {

            get { return "groupId"; }
        }
        public static string UserName
        {

            get { return "userName"; }
        }
        public static string PersonalId
        {

            get { return "personalId"; }
        }
        public static string FirstName
        {
            get { return "firstName"; }
        }
        public static string LastName
        {

            get { return "lastName"; }
        }
        public static string EMail
        {

            get { return "eMail"; }
        }
        public static string IsActive
        {

            get { return "isActive"; }
        }
        /// <summary>
        /// A flag followed by a start column and an end column; the inactive trio below follows the
        /// same pattern.
        /// </summary>
        public static string IsActiveForDefiniteTime
        {

            get { return "isActiveForDefiniteTime"; }
        }
        public static string ActiveDayStart
        {

            get { return "activeDayStart"; }
        }
        public static string ActiveDayEnd
        {

            get { return "activeDayEnd"; }
        }
        public static string IsInactiveForDefiniteTime
        {

            get { return "isInactiveForDefiniteTime"; }
        }
        public static string InactiveDayStart
        {

            get { return "inactiveDayStart"; }
        }

        public static string InactiveDayEnd
        {
            get { return "inactiveDayEnd"; }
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
        public static string IsLoggedIn
        {

            get { return "isLoggedIn"; }
        }
        public static string LastLoginDate
        {

            get { return "lastLoginDate"; }
        }
        public static string WrongLoginCounter
        {

            get { return "wrongLoginCounter"; }
        }
        /// <summary>
        /// userPassword, userPasswordVisiWin and userPasswordWebSeason are three distinct columns,
        /// so renaming one leaves the others untouched.
        /// </summary>
        public static string UserPassword
        {

            get { return "userPassword"; }
        }
        public static string UserPasswordVisiWin
        {

            get { return "userPasswordVisiWin"; }
        }
        public static string UserPasswordWebSeason
        {

            get { return "userPasswordWebSeason"; }
        }
        public static string IfMustChangePassword
        {

            get { return "ifMustChangePassword"; }
        }
        
        public static string PasswordChangeDate
        {

            get { return "passwordChangeDate"; }
        }

        /// <summary>
        /// isLocked is a column of its own, apart from isActive and isDeleted, just as UserStates
        /// has separate Locked, Inactive and Deleted values.
        /// </summary>
        public static string IsLocked
        {
            get { return "isLocked"; }
        }
    }
}

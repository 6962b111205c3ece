using System.Collections.ObjectModel;
using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment
{
    /// <summary>
    /// Collection class of user . This class implements the class <see cref="KeyedCollection"/>
    /// </summary>
    public class UserCollection : KeyedCollection<string, User>
    {
        /// <summary>
        /// Gets the key for item <see cref="User"/>
        /// </summary>
        /// <param name="uUser">User.</param>
        protected override string GetKeyForItem(User uUser)
        {
            // The user name is the collection key, so two users with the same name in one result
            // set make Add throw an ArgumentException.
            return uUser.UserName;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserCollection"/> class.
        /// </summary>
        /// <param name="usUserState">The user state.</param>
        public UserCollection(UserStates usUserState)
        {
            switch (usUserState)
            {
                case UserStates.All:
                    LoadFromDb(UsersT.UsersAllT);
                    break;
                case UserStates.Undeleted:
                    LoadFromDb(UsersT.UsersUndeletedT);
                    break;
                case UserStates.LoggedIn:
                    LoadFromDb(UsersT.UsersLoggedInT);
                    break;
                case UserStates.Active:
                    LoadFromDb(UsersT.UsersActiveT);
                    break;
                case UserStates.Locked:
                    LoadFromDb(UsersT.UsersLockedT);
                    break;
                case UserStates.Inactive:
                    LoadFromDb(UsersT.UsersInactiveT);
                    break;
                case UserStates.Deleted:
                    LoadFromDb(UsersT.UsersDeletedT);
                    break;
            }
        }

        /// <summary>
        /// Each row supplies only the id; every User is then built from its own id, so loading N
        /// users costs N further lookups after the list query.
        /// </summary>
        private void LoadFromDb(DataTable dtUsers)
        {
            foreach (DataRow dr in dtUsers.Rows)
            {
                // The cast requires a non-null value boxed as long; a DBNull or an int column
                // throws InvalidCastException.
                long lUserId = (long) dr[TableColumnNamesUsers.UserId];
                Add(new User(lUserId));
            }
        }
    }

    /// <summary>
    /// Every property queries the database again on each read; nothing is cached, so two reads can
    /// return different tables.
    /// </summary>
    public static class UsersT
    {
        /// <summary>
        /// One shared instance serves all callers of this static class.
        /// </summary>
        private static readonly BusinessLayer Business = new BusinessLayer();

        /// <summary>
        /// dt Users All
        /// </summary>
        public static DataTable UsersAllT => Business.GetUsersAll();

        /// <summary>
        /// dt Users Undeleted
        /// </summary>
        public static DataTable UsersUndeletedT => Business.GetUsersUndeleted();

        public static DataTable UsersLoggedInT => Business.GetUsersLoggedIn();

        public static DataTable UsersActiveT => Business.GetUsersActive();

        public static DataTable UsersLockedT => Business.GetUsersLocked();

        public static DataTable UsersInactiveT => Business.GetUsersInactive();

        public static DataTable UsersDeletedT => Business.GetUsersDeleted();

        /// <summary>
        /// dt Users particular  group
        /// </summary>
        /// <param name="lGroupId">The l group identifier.</param>
        /// <returns>DataTable.</returns>
        public static DataTable GetUsers(long lGroupId)
        {
            return Business.GetUsers(lGroupId);
        }
    }
}

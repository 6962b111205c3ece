/*
 * Declares state values for groups and users; All comes first in each enum, so it equals 0 and is
 * that enum's default value.
 */
namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment
{

    public enum GroupStates
    {
        All,
        Undeleted,
        Inactive,
        Deleted
    }

    public enum UserStates
    {
        All,
        Undeleted,
        LoggedIn,
        Active,
        Locked,
        Inactive,
        Deleted
    }
}

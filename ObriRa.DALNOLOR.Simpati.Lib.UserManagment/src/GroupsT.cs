/*
 * Each property calls the matching BusinessLayer method every time it is read, so callers get a
 * new DataTable on each access; nothing is cached here.
 */
using System.Data;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {
    public static class GroupsT {

        /// <summary>
        /// One static instance is shared by all five properties.
        /// </summary>
        static readonly BusinessLayer _business = new BusinessLayer();

        public static DataTable GroupsAllT {
            get {
                return _business.GetGroupsAll();
            }
        }

        public static DataTable GroupsUndeletedT {
            get {
                return _business.GetGroupsUndeleted();
            }
        }

        public static DataTable GroupsActiveT
        {
            get
            {
                return _business.GetGroupsActive();
            }
        }

        public static DataTable GroupsInactiveT {
            get {
                return _business.GetGroupsInactive();
            }
        }

        public static DataTable GroupsDeletedT {
            get {
                return _business.GetGroupsDeleted();
            }
        }
    }
}

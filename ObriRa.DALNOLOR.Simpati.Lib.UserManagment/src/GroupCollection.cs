/*
 * GroupCollection fills itself when it is built, from the GroupsT table that matches the requested
 * state. Each row's id builds a full Group, which loads that group's settings and rights too.
 * Groups are keyed by name.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.DB;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagment {

    public class GroupCollection : KeyedCollection<String, Group> {

        #region Constructors

        /// <summary>
        /// A state without a case here leaves the collection empty.
        /// </summary>
        public GroupCollection(GroupStates gsGroupState) {
            switch(gsGroupState) {
                case GroupStates.All: {
                        LoadFromDb(GroupsT.GroupsAllT);
                        break;
                    }
                case GroupStates.Undeleted: {
                        LoadFromDb(GroupsT.GroupsUndeletedT);
                        break;
                    }
                case GroupStates.Inactive: {
                        LoadFromDb(GroupsT.GroupsInactiveT);
                        break;
                    }
                case GroupStates.Deleted: {
                        LoadFromDb(GroupsT.GroupsDeletedT);
                        break;
                    }
            }
        }

        #endregion

        #region Internal Methods

        private void LoadFromDb(DataTable dtGroups) {
            foreach(DataRow drGroup in dtGroups.Rows) {
                // Each Group re-reads its row by id, and two rows with the same GroupName make Add
                // throw.
                Add(new Group((long)drGroup[TableColumnNamesGroups.GroupId]));
            }
        }

        /// <summary>
        /// The key is taken when the group is added, so renaming a group afterwards does not re-key
        /// it.
        /// </summary>
        protected override String GetKeyForItem(Group gGroup) {
            return gGroup.GroupName;
        }

        #endregion
    }
}

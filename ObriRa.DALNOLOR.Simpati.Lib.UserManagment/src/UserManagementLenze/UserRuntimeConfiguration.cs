using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagementLenze
{
    /// <summary>
    /// State of a user in the operating panel; the values are the panel's (0 locked, 1 active).
    /// </summary>
    public enum UserStates
    {
        Locked = 0,
        Active = 1
    }

    /// <summary>
    /// A user group of the operating panel with its rights and limits.
    /// </summary>
    public class UserGroup
    {
        public string Name { get; set; }
        public int AutoLogOffTime { get; set; }
        public int MaxFailedLogOns { get; set; }
        public int MinimumPasswordAge { get; set; }
        public int RenewPasswordHintTime { get; set; }
        public bool UsersRemovable { get; set; }
        public Collection<string> RightNames { get; set; }
    }

    /// <summary>
    /// A user of the operating panel.
    /// </summary>
    public class User
    {
        public User(string sUserName, string sFullName)
        {
            UserName = sUserName;
            FullName = sFullName;
        }

        public string UserName { get; private set; }
        public string FullName { get; private set; }
        public string Password { get; set; }
        public bool PasswordIsCrypted { get; set; }
        public UserStates State { get; set; }
    }

    /// <summary>
    /// The panel's user file: groups, users and the built-in users the panel has to remove.
    /// Flags and states are written as the panel's 0/1 values.
    /// </summary>
    public class UserRuntimeConfiguration
    {
        private readonly List<UserGroup> _groups = new List<UserGroup>();
        private readonly List<KeyValuePair<string, User>> _users = new List<KeyValuePair<string, User>>();
        private readonly List<KeyValuePair<string, string>> _removedUsers = new List<KeyValuePair<string, string>>();

        public void AddRemovedUser(string sGroupName, string sUserName)
        {
            _removedUsers.Add(new KeyValuePair<string, string>(sGroupName, sUserName));
        }

        public void AddGroup(UserGroup ugGroup)
        {
            _groups.Add(ugGroup);
        }

        public void AddUser(string sUserName, User uUser)
        {
            _users.Add(new KeyValuePair<string, User>(sUserName, uUser));
        }

        /// <summary>
        /// Writes the file sName + ".cfg" into sFolder, which ends with a separator.
        /// </summary>
        public void Save(string sFolder, string sName)
        {
            new XElement("UserRuntimeConfiguration",
                new XElement("Groups", _groups.Select(g => new XElement("Group",
                    new XAttribute("Name", g.Name),
                    new XAttribute("AutoLogOffTime", g.AutoLogOffTime),
                    new XAttribute("MaxFailedLogOns", g.MaxFailedLogOns),
                    new XAttribute("MinimumPasswordAge", g.MinimumPasswordAge),
                    new XAttribute("RenewPasswordHintTime", g.RenewPasswordHintTime),
                    new XAttribute("UsersRemovable", g.UsersRemovable ? 1 : 0),
                    g.RightNames.Select(r => new XElement("Right", r))))),
                new XElement("Users", _users.Select(u => new XElement("User",
                    new XAttribute("Name", u.Key),
                    new XAttribute("FullName", u.Value.FullName),
                    new XAttribute("Password", u.Value.Password),
                    new XAttribute("PasswordIsCrypted", u.Value.PasswordIsCrypted ? 1 : 0),
                    new XAttribute("State", (int)u.Value.State)))),
                new XElement("RemovedUsers", _removedUsers.Select(r => new XElement("User",
                    new XAttribute("Group", r.Key),
                    new XAttribute("Name", r.Value)))))
                .Save(sFolder + sName + ".cfg");
        }
    }
}

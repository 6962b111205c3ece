// Stand-in for the web interface's user file library (WebSeasonUserManagement), which cannot be
// had here. It has only what the user management library calls: a salted password hash and the
// user file, written as XML, with the groups, users and rights it is given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace WebSeasonUserManagement
{
    public enum Rights
    {
        ChamberArchive,
        ChamberLim,
        ChamberConfig,
        ChamberSetValues,
        ChamberSetProg,
        ChamberEditProg,
        ChamberAckError,
        ChamberGetProcessData,
        ChamberRun,
        ChamberSchedule
    }

    public class Group
    {
        public string Name { get; set; }
        public List<Rights> GroupRights { get; set; }
    }

    public class User
    {
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Group { get; set; }
        public bool Locked { get; set; }
        public string Hash { get; set; }
        public bool Active { get; set; }
        public bool Deleted { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ChangeDate { get; set; }
        public DateTime LastLoginDate { get; set; }
        public int AutoLogoOffTime { get; set; }
        public int MaxLogins { get; set; }
        public DateTime PasswordChangeDate { get; set; }
        public int TimeForNewPW { get; set; }
        public bool PwHasToReset { get; set; }
        public int PasswordChangeRemaining { get; set; }
    }

    public class UserManagementObject
    {
        public List<Group> Groups { get; set; } = new List<Group>();
        public List<User> Users { get; set; } = new List<User>();
    }

    public static class UserManagement
    {
        /// <summary>
        /// PBKDF2 (SHA-1, 10000 rounds) of user name and password with a random 16-byte salt,
        /// given as "salt:hash" in Base64.
        /// </summary>
        public static string GenerateHash(string sUser, string sPassword)
        {
            var salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            using (var kdf = new Rfc2898DeriveBytes(sUser + ":" + sPassword, salt, 10000))
            {
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
            }
        }

        public static void SetUserManagementObject(string sFile, UserManagementObject umo)
        {
            using (var stream = File.Create(sFile))
            {
                new XmlSerializer(typeof(UserManagementObject)).Serialize(stream, umo);
            }
        }
    }
}

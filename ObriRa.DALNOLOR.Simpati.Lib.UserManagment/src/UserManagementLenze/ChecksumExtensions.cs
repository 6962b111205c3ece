using System.Security.Cryptography;
using System.Text;

namespace ObriRa.DALNOLOR.Simpati.Lib.UserManagementLenze
{
    /// <summary>
    /// Password hashes for the operating panel's user file. A user whose password is marked as
    /// crypted is given to the panel as the MD5 hash of the UTF-8 password, in upper-case hex.
    /// </summary>
    public static class ChecksumExtensions
    {
        public static string CryptString(string sClearString)
        {
            var sbHash = new StringBuilder();
            using (var md5 = MD5.Create())
            {
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(sClearString)))
                {
                    sbHash.Append(b.ToString("X2"));
                }
            }
            return sbHash.ToString();
        }

        public static bool IsVisiWinHash(string sClearString, string sHash)
        {
            return CryptString(sClearString) == sHash;
        }
    }
}

using Microsoft.Win32;

namespace ObriRa.DALNOLOR.Simpati.Lib.Globals
{
    /// <summary>
    /// System values of the host program, read from HKLM\SOFTWARE\simpati on every access.
    /// A missing key or value gives null. SystemPath and InitPath are stored with a trailing
    /// separator, because callers append file and folder names to them directly.
    /// </summary>
    public static class SimpatiSys
    {
        private const string SimpatiKey = @"SOFTWARE\simpati";

        public static string SerialNumber => GetValue("SerialNumber");

        public static string RegistrationCodeOptions => GetValue("RegistrationCodeOptions");

        public static string SystemPath => GetValue("SystemPath");

        public static string InitPath => GetValue("InitPath");

        private static string GetValue(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SimpatiKey))
            {
                return key?.GetValue(name)?.ToString();
            }
        }
    }
}

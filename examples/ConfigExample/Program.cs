using System;
using ObriRa.DALNOLOR.Simpati.Lib.Config.Cryptography;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;

namespace ConfigExample
{
    /// <summary>
    /// Asks the licence library whether the TimeLabs add-on may run with the values in the registry.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            string message;
            bool valid = RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out message);
            Console.WriteLine("TimeLabs add-on valid: " + valid);
            Console.WriteLine("Message: " + message);
        }
    }
}

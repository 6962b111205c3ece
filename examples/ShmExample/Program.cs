using System;
using ObriRa.Pos.Shm.Wrapper;

namespace ShmExample
{
    /// <summary>
    /// Attaches to the host's shared memory (the file named by POS_SHM_FILE), prints the plant
    /// usage and the number of chambers, then writes a name and a controller set value into
    /// chamber 0 and reads them back.
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            var installation = new Installation();
            string usage = installation.GetAnlagenNutzung();
            if (usage.Equals(""))
            {
                Console.Error.WriteLine("The host is not running (no shared memory file in POS_SHM_FILE).");
                return 1;
            }
            Console.WriteLine("Plant usage: " + usage);
            Console.WriteLine("Chambers: " + installation.GetNumChambers());

            var chamber = new Chamber(0);
            chamber.SetLName("Test chamber");
            chamber.SetControllerSetpointValue(0, 23.5);
            Console.WriteLine("Chamber 0 name: " + chamber.GetLName());
            Console.WriteLine("Chamber 0 controller 0 set value: " + chamber.GetControllerSetpointValue(0));

            chamber.xt();
            installation.Release();
            return 0;
        }
    }
}

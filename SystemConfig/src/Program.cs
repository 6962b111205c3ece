using System;

namespace SystemConfig
{
    /// <summary>
    /// The main class of SystemConfig(only for debugging purpose)
    /// </summary>
    class Program
    {
        /// <summary>
        /// The main method from this program.
        /// </summary>
        /// <param name="args">Handover values.</param>
        private static void Main(string[] args)
        {
            // Configuration of SimpatiWeb
            SystemConfig sysConfig = new SystemConfig();

            try
            {
                Console.WriteLine("Berechtigungen gesetzt!");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Berechtigungen konnten nicht gesetzt werden. " + ex.Message);

            }
            
            // This waits for input so the console window stays open to show the message.
            Console.Read();    
        }
    }
}

using System;
using System.IO;

namespace Security.Tests.Shm
{
    /// <summary>
    /// Gives each test its own host file with two chambers, named by POS_SHM_FILE, and restores the
    /// variable afterwards.
    /// </summary>
    public abstract class HostFileTest : IDisposable
    {
        private readonly string previous = Environment.GetEnvironmentVariable("POS_SHM_FILE");
        protected readonly string HostFile = Path.Combine(Path.GetTempPath(), "security-tests-shm-" + Guid.NewGuid().ToString("N") + ".txt");

        protected HostFileTest()
        {
            File.WriteAllText(HostFile, "Chambers=Chamber 1;Chamber 2\nNumChambers=2\n");
            Environment.SetEnvironmentVariable("POS_SHM_FILE", HostFile);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("POS_SHM_FILE", previous);
            File.Delete(HostFile);
        }
    }
}

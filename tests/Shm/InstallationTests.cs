/*
 * Checks what Installation reads from the host file that HostFileTest writes, and what it returns
 * when there is no such file.
 */
using System;
using System.IO;
using ObriRa.Pos.Shm.Wrapper;
using Xunit;

namespace Security.Tests.Shm
{
    public class InstallationTests : HostFileTest
    {
        [Fact]
        public void GetAnlagenNutzung_ReadsTheRunningHost()
        {
            var installation = new Installation();

            Assert.Equal("Chamber 1;Chamber 2", installation.GetAnlagenNutzung());
            Assert.Equal(2, installation.GetNumChambers());
        }

        [Fact]
        public void GetAnlagenNutzung_IsEmptyWithoutHostFile()
        {
            // With the file gone and the variable cleared, usage must be empty and the count 0.
            // The base Dispose still deletes the file, which File.Delete allows when the file is
            // missing.
            File.Delete(HostFile);
            Environment.SetEnvironmentVariable("POS_SHM_FILE", null);

            var installation = new Installation();

            Assert.Equal("", installation.GetAnlagenNutzung());
            Assert.Equal(0, installation.GetNumChambers());
            installation.Release();
        }
    }
}

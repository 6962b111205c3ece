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

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GetAnlagenNutzung_IsEmptyWithoutHostFile(bool variableSet)
        {
            File.Delete(HostFile);
            if (!variableSet)
                Environment.SetEnvironmentVariable("POS_SHM_FILE", null);

            var installation = new Installation();

            Assert.Equal("", installation.GetAnlagenNutzung());
            Assert.Equal(0, installation.GetNumChambers());
            installation.Release();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DeleteShmFiles_StopTheHost(bool all)
        {
            if (all)
                Chamber.DeleteAllShmFiles();
            else
                Chamber.DeleteShmFile(HostFile);

            Assert.False(File.Exists(HostFile));
            Assert.Equal("", new Installation().GetAnlagenNutzung());
        }

        [Fact]
        public void StaticPaths_AreThoseOfThePlant()
        {
            var installation = new Installation();
            installation.SetReportPath("/var/report");
            installation.SetInitPath("/etc/init");

            Assert.Equal("/var/report", Chamber.GetReportPath());
            Assert.Equal("/etc/init", Chamber.GetInitPath());
        }
    }
}

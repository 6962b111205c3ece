using System;
using ObriRa.Pos.Shm.Wrapper;
using Xunit;

namespace Security.Tests.Shm
{
    public class ChamberTests : HostFileTest
    {
        private readonly Chamber chamber;

        public ChamberTests()
        {
            chamber = new Chamber(0);
        }

        [Fact]
        public void Strings_GoBothWaysAndNullReadsEmpty()
        {
            var installation = new Installation();
            chamber.SetLName("Climate chamber");
            chamber.SetErrorText(3, "Door open");
            installation.SetSystemPath("/opt/host");

            Assert.Equal("Climate chamber", chamber.GetLName());
            Assert.Equal("Door open", chamber.GetErrorText(3));
            Assert.Equal("/opt/host", installation.GetSystemPath());

            chamber.SetLName(null);
            installation.SetSystemPath(null);

            Assert.Equal("", chamber.GetLName());
            Assert.Equal("", installation.GetSystemPath());
        }

        [Fact]
        public void UInt32_RoundTripsThroughInt()
        {
            chamber.SetRs232Baudrate(3000000000, 1);

            Assert.Equal(3000000000u, chamber.GetRs232Baudrate(1));
            Assert.Equal(0u, chamber.GetRs232Baudrate(2));
        }

        [Fact]
        public void PowerFailureDelta_IsNarrowedToFloat()
        {
            chamber.SetPowerFailureDelta(0.1);

            Assert.Equal((double)0.1f, chamber.GetPowerFailureDelta());
            Assert.NotEqual(0.1, chamber.GetPowerFailureDelta());
        }

        [Fact]
        public void SixteenBitArguments_KeepTheLowBits()
        {
            var installation = new Installation();
            chamber.SetTypeMode(0x12345);
            installation.SetLanguage(65537);

            Assert.Equal(0x2345u, chamber.GetTypeMode());
            Assert.Equal(1, installation.GetLanguage());
        }

        [Fact]
        public void Char_KeepsItsLowByte()
        {
            chamber.SetChbArt('\u0141');

            Assert.Equal('A', chamber.GetChbArt());
        }

        [Fact]
        public void Bool_IsSentAsOneOrZero()
        {
            chamber.SetBusy(true);
            Assert.True(chamber.GetBusy());

            chamber.SetBusy(false);
            Assert.False(chamber.GetBusy());
        }
    }
}

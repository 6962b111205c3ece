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

        [Fact]
        public void Values_AreAddressedByIndexAndById()
        {
            chamber.SetAnalogInputId(2, 7);
            chamber.SetAnalogInputValue(1, 5.0);
            chamber.SetAnalogInputById(7, 1.5);
            chamber.SetControllerTolMin(1, 2, 0.25);
            chamber.SetControllerTolMin(1, 3, 0.75);

            Assert.Equal(1.5, chamber.GetAnalogInputValue(2));
            Assert.Equal(5.0, chamber.GetAnalogInputValue(1));
            Assert.Equal(2, chamber.GetAnalogInputIndexById(7));
            Assert.Equal(-1, chamber.GetAnalogInputIndexById(8));
            Assert.Equal(0.25, chamber.GetControllerTolMin(1, 2));
            Assert.Equal(0.75, chamber.GetControllerTolMin(1, 3));
        }

        [Fact]
        public void SetAndDel_SetAndClearBits()
        {
            chamber.SetOperatingMode(0x5);
            chamber.SetOperatingMode(0x2);
            chamber.DelOperatingMode(0x4);
            chamber.SetFlags(1, 2, 0x9);
            chamber.DelFlags(1, 2, 0x1);

            Assert.Equal(0x3, chamber.GetOperatingMode());
            Assert.Equal(0x8u, chamber.GetFlags(1, 2, 0xF));
            Assert.Equal(0u, chamber.GetFlags(1, 3, 0xF));
        }

        [Theory]
        [InlineData(9.5, false)]
        [InlineData(15.0, true)]
        [InlineData(20.5, false)]
        public void CheckInputLimitController_ComparesWithTheStoredLimits(double value, bool within)
        {
            chamber.SetControllerLimitInputMin(1, 10.0);
            chamber.SetControllerLimitInputMax(1, 20.0);

            Assert.Equal(within, chamber.CheckInputLimitController(1, value));
        }
    }
}

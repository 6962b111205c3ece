/*
 * Writes values through the Chamber and Installation setters and reads them back, which fixes how
 * each kind of value is narrowed on its way into the host file. The base constructor runs before
 * this class's constructor, so the fresh host file and POS_SHM_FILE are in place when Chamber(0)
 * is made.
 */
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

            // A null string written here comes back as an empty string, not as null.
            Assert.Equal("", chamber.GetLName());
            Assert.Equal("", installation.GetSystemPath());
        }

        [Fact]
        public void UInt32_RoundTripsThroughInt()
        {
            // 3000000000 is above int.MaxValue (2147483647), yet it must come back as the same
            // uint. Index 2 was never written in this fresh file, so it reads 0.
            chamber.SetRs232Baudrate(3000000000, 1);

            Assert.Equal(3000000000u, chamber.GetRs232Baudrate(1));
            Assert.Equal(0u, chamber.GetRs232Baudrate(2));
        }

        [Fact]
        public void PowerFailureDelta_IsNarrowedToFloat()
        {
            chamber.SetPowerFailureDelta(0.1);

            // 0.1 has no exact float form, so the value read back is 0.1f widened, about
            // 0.1000000015, which differs from the double 0.1.
            Assert.Equal((double)0.1f, chamber.GetPowerFailureDelta());
            Assert.NotEqual(0.1, chamber.GetPowerFailureDelta());
        }

        [Fact]
        public void SixteenBitArguments_KeepTheLowBits()
        {
            var installation = new Installation();
            chamber.SetTypeMode(0x12345);
            installation.SetLanguage(65537);

            // 0x12345 keeps its low 16 bits, 0x2345, and 65537 (0x10001) keeps 1.
            Assert.Equal(0x2345u, chamber.GetTypeMode());
            Assert.Equal(1, installation.GetLanguage());
        }

        [Fact]
        public void Char_KeepsItsLowByte()
        {
            chamber.SetChbArt('\u0141');

            // U+0141 has the low byte 0x41, which is 'A'.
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
        public void IndexById_GivesTheDigitalEntrysIndexNotItsValue()
        {
            chamber.SetDigitalInputId(2, 40);
            chamber.SetDigitalInValue(2, true);
            chamber.SetDigitalOutputId(3, 50);
            chamber.SetDigitalOutputValue(3, true);

            // Each lookup must give the slot the id was stored in (2 or 3), and both method names
            // must agree.
            Assert.Equal(2, chamber.GetDigitalInputIndexById(40));
            Assert.Equal(2, chamber.GetDI_IndexById(40));
            Assert.Equal(3, chamber.GetDigitalOutIndexById(50));
            Assert.Equal(3, chamber.GetDO_IndexById(50));
        }

        [Fact]
        public unsafe void ReadQueue_HandsBackTheEntryItTakes()
        {
            chamber.WriteQueue(7, 3, 2, 1.5f);
            string command = "00", coCommand = "00", no = "00";
            float val = 0;

            // ReadQueue reports 1 for the entry it takes and fills the three strings and the float
            // behind the pointer. val is a local, so its address needs no fixed statement.
            Assert.Equal(1, chamber.ReadQueue(ref command, ref coCommand, ref no, &val));
            Assert.Equal(new[] { "7", "3", "2" }, new[] { command, coCommand, no });
            Assert.Equal(1.5f, val);
        }
    }
}

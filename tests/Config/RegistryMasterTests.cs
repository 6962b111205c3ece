/*
 * Checks RegistryMaster's licence answers against registry values written through TestRegistry,
 * and compares each refusal message with the library's own resource strings. Registry values last
 * for the whole test run, so each test writes the values it depends on before it asks.
 */
using System.Resources;
using Microsoft.Win32;
using ObriRa.DALNOLOR.Simpati.Lib.Config.Cryptography;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using Xunit;

namespace Security.Tests.Config
{
    public class RegistryMasterTests
    {
        /// <summary>
        /// The texts are looked up under the library's resource base name in its own assembly, so
        /// the expected messages follow the library's wording instead of copying it.
        /// </summary>
        private static readonly ResourceManager Texts = new ResourceManager(
            "ObriRa.DALNOLOR.Simpati.Lib.Config.Properties.Resources", typeof(RegistryMaster).Assembly);

        private static string Text(string name) => Texts.GetString(name);

        [Theory]
        [InlineData(null)]
        [InlineData("12A45")]
        public void IsAddOnValid_RefusesMissingOrNonNumericSerial(string serial)
        {
            // Null deletes SerialNumber. In that case the expected message ends in ": " with
            // nothing after it, because concatenating null adds nothing.
            TestRegistry.Set("SerialNumber", serial);

            Assert.False(RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out string error));
            Assert.Equal(Text("InvalidSerialNumber") + ": " + serial, error);
        }

        [Fact]
        public void IsAddOnValid_RefusesEmptyOptionsCodeWithItsLength()
        {
            TestRegistry.Set("SerialNumber", "12345");
            TestRegistry.Set("RegistrationCodeOptions", "");

            Assert.False(RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out string error));
            // The empty options code makes the message end with its length, ": 0", after a CRLF.
            Assert.Equal(Text("ErrorInvalidAddOnRegCode") + Text("ErrorRegCodeLength") + "\r\n" + Text("CurrentLength") + ": 0", error);
        }

        [Fact]
        public void IsAddOnValid_TestSerialWithoutCodeStillNeedsATrialId()
        {
            TestRegistry.Set("SerialNumber", "59999");
            TestRegistry.Set("RegistrationCodeOptions", "");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Simpati\TimeLabs"))
            {
                // The false argument keeps DeleteValue from throwing when no ID exists, so the
                // check is sure to find none.
                key.DeleteValue("ID", false);
                Assert.False(RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out string error));
                Assert.Equal(Text("InvalidIDEmpty"), error);
            }
        }

        [Fact]
        public void VerifySimpatiLicences_ErrorCodes()
        {
            // Each call returns 0, and only MIFehler tells the cases apart: -2 for an empty code,
            // and -3 for codes of two or three zero groups.
            Assert.Equal(0, RegistryMaster.VerifySimpatiLicences(12345, ""));
            Assert.Equal(-2, RegistryMaster.MIFehler);

            Assert.Equal(0, RegistryMaster.VerifySimpatiLicences(12345, "00000000-00000000"));
            Assert.Equal(-3, RegistryMaster.MIFehler);

            Assert.Equal(0, RegistryMaster.VerifySimpatiLicences(12345, "00000000-00000000-00000000"));
            Assert.Equal(-3, RegistryMaster.MIFehler);
        }

        [Fact]
        public void GetUsingStringAndSimpatiVersion_TooShortCodeGivesNoOptions()
        {
            string[] result = RegistryMaster.GetUsingStringAndSimpatiVersion(12345, "0123456789");

            Assert.Equal(-3, RegistryMaster.MIFehler);
            // A ten-character code leaves the first result as 48 zeros and the second one empty.
            Assert.Equal(new string('0', 48), result[0]);
            Assert.Equal(string.Empty, result[1]);
        }

        [Fact]
        public void IDIsValid_RefusesEmptyWrongLengthAndMalformedIds()
        {
            string output;
            Assert.False(RegistryMaster.IDIsValid("", out output));
            Assert.Equal(Text("InvalidIDEmpty"), output);
            Assert.False(RegistryMaster.IDIsValid("1234567", out output));
            Assert.Equal(Text("InvalidIDLength"), output);
            // This 14-character string gets the format message, not the length one.
            Assert.False(RegistryMaster.IDIsValid("xxAAxAxAxAAAxA", out output));
            Assert.Equal(Text("InvalidIDFormat"), output);
        }
    }
}

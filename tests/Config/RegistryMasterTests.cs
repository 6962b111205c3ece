using System;
using System.Resources;
using Microsoft.Win32;
using ObriRa.DALNOLOR.Simpati.Lib.Config.Cryptography;
using ObriRa.DALNOLOR.Simpati.Lib.Globals;
using Xunit;

namespace Security.Tests.Config
{
    public class RegistryMasterTests
    {
        private static readonly ResourceManager Texts = new ResourceManager(
            "ObriRa.DALNOLOR.Simpati.Lib.Config.Properties.Resources", typeof(RegistryMaster).Assembly);

        private static string Text(string name) => Texts.GetString(name);

        // Positions 2 and 5 hold the day, 4 and 13 the month, 7, 9, 12 and 10 the year.
        private static string Id(DateTime date)
        {
            var id = "xx00x0x0x0000x".ToCharArray();
            string y = date.ToString("yyyy"), m = date.ToString("MM"), d = date.ToString("dd");
            id[2] = d[0]; id[5] = d[1]; id[4] = m[0]; id[13] = m[1];
            id[7] = y[0]; id[9] = y[1]; id[12] = y[2]; id[10] = y[3];
            return new string(id);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("12A45")]
        public void IsAddOnValid_RefusesMissingOrNonNumericSerial(string serial)
        {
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
            Assert.Equal(Text("ErrorInvalidAddOnRegCode") + Text("ErrorRegCodeLength") + "\r\n" + Text("CurrentLength") + ": 0", error);
        }

        [Fact]
        public void IsAddOnValid_TestSerialWithoutCodeStillNeedsAnUnexpiredTrialId()
        {
            TestRegistry.Set("SerialNumber", "59999");
            TestRegistry.Set("RegistrationCodeOptions", "");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Simpati\TimeLabs"))
            {
                key.DeleteValue("ID", false);
                Assert.False(RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out string error));
                Assert.Equal(Text("InvalidIDEmpty"), error);

                key.SetValue("ID", Id(DateTime.Now.AddDays(-61)));
                Assert.False(RegistryMaster.IsAddOnValid(OptionsAddOns.TimeLabs, out error));
                Assert.Equal(Text("TrialVersionExpired"), error);
                key.DeleteValue("ID", false);
            }
        }

        [Fact]
        public void VerifySimpatiLicences_ErrorCodes()
        {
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
            Assert.Equal(new string('0', 48), result[0]);
            Assert.Equal(string.Empty, result[1]);
        }

        [Fact]
        public void IDIsValid_ChecksLengthFormatAndDate()
        {
            string output;
            Assert.False(RegistryMaster.IDIsValid("", out output));
            Assert.Equal(Text("InvalidIDEmpty"), output);
            Assert.False(RegistryMaster.IDIsValid("1234567", out output));
            Assert.Equal(Text("InvalidIDLength"), output);
            Assert.False(RegistryMaster.IDIsValid("xxAAxAxAxAAAxA", out output));
            Assert.Equal(Text("InvalidIDFormat"), output);
            Assert.False(RegistryMaster.IDIsValid(Id(DateTime.Now.AddDays(2)), out output));
            Assert.Equal(Text("InvalidIDDateTime"), output);

            var past = new DateTime(2020, 3, 14);
            Assert.True(RegistryMaster.IDIsValid(Id(past), out output));
            Assert.Equal(past.ToString(), output);
        }
    }
}

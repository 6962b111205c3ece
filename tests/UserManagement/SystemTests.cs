/*
 * Covers database binding to a serial number and how Part11 tightens limits. IsDatabaseOk is read
 * after each change to the registry serial. The Part11 theory stores a group with loose limits,
 * switches Part11 and reads both AdditionalFunctions' limits and the reloaded group. The
 * constructor turns Part11 off for each test instance.
 */
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using Xunit;
using static Security.Tests.UserManagement.UmDatabase;

namespace Security.Tests.UserManagement
{
    public class SystemTests : IClassFixture<UmDatabase>
    {
        public SystemTests()
        {
            Part11(false);
        }

        [Fact]
        public void IsDatabaseOk_BindsTheDatabaseToTheFirstSerialNumber()
        {
            TestRegistry.Set("SerialNumber", null);
            // Without a serial number the database check fails.
            Assert.False(AdditionalFunctions.IsDatabaseOk.Successful);

            TestRegistry.Set("SerialNumber", "12345");
            Assert.True(AdditionalFunctions.IsDatabaseOk.Successful);
            // The first serial number is accepted, and a second check with it still succeeds.
            Assert.True(AdditionalFunctions.IsDatabaseOk.Successful);

            TestRegistry.Set("SerialNumber", "54321");
            // A different serial number is refused afterwards, so the database stays bound to
            // 12345.
            Assert.False(AdditionalFunctions.IsDatabaseOk.Successful);
            TestRegistry.Set("SerialNumber", null);
        }

        // A group stored with looser limits is held to them when loaded.
        [Theory]
        [InlineData(false, 1, 1000, 30, 1000, 1)]
        [InlineData(true, 8, 300, 3, 100, -7)]
        public void Part11_TightensTheLimits(bool part11, int minLength, int maxAutoLogoff, int maxLogins, int maxValidity, int simplePassword)
        {
            var group = new Group { GroupName = "Loose " + part11 };
            // These loose values exceed every limit in both rows, so each loaded value equals the
            // limit: AutoLogoff 2000 loads as 1000 without Part11 and 300 with it.
            group.Settings.PasswordLength.Value = 0;
            group.Settings.AutoLogoff.Value = 2000;
            group.Settings.MaxLogins.Value = 50;
            group.Settings.PasswordValidityDays.Value = 2000;
            Assert.True(Settled(group.SetGroup).Successful);
            Part11(part11);

            Assert.Equal(minLength, AdditionalFunctions.MinPasswordLenght);
            Assert.Equal(maxAutoLogoff, AdditionalFunctions.MaxAutoLogoff);
            Assert.Equal(maxLogins, AdditionalFunctions.MaxLogins);
            Assert.Equal(maxValidity, AdditionalFunctions.MaxPasswordValidity);
            var stored = new Group(group.GroupId).Settings;
            Assert.Equal(new[] { minLength, maxAutoLogoff, maxLogins, maxValidity },
                new[] { stored.PasswordLength.Value, stored.AutoLogoff.Value, stored.MaxLogins.Value, stored.PasswordValidityDays.Value });
            // simplepassword gets 1 without Part11 and -7 with it.
            Assert.Equal(simplePassword, ((Return<int>)AdditionalFunctions.IsPasswordValid("simplepassword")).Data);
        }
    }
}

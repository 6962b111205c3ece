/*
 * Exercises the user library against one UmDatabase shared by every test in this class, so users
 * and groups stored by one test remain for the others; that is why each test uses its own user
 * names. Each save runs through Settled, so the library's background exports finish before the
 * next assertion or load. Stored state is checked by loading a fresh User by name or id, or by
 * querying the database directly, rather than by trusting the edited object.
 */
using System;
using System.Linq;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using Xunit;
using static Security.Tests.UserManagement.UmDatabase;

namespace Security.Tests.UserManagement
{
    /// <summary>
    /// The fixture is created once for the class, so any row added here is still present in later
    /// tests.
    /// </summary>
    public class UserTests : IClassFixture<UmDatabase>
    {
        private readonly UmDatabase _db;

        public UserTests(UmDatabase db)
        {
            _db = db;
        }

        /// <summary>
        /// reversedPeriod picks which period flag is switched on: 0 for neither, 1 for the active
        /// period, 2 for the inactive period. The first case expects a 20-character name to be
        /// refused as too long.
        /// </summary>
        [Theory]
        [InlineData("a-name-of-20-chars-x", null, 0, "resUserNameToLong")]
        [InlineData("ADMIN", null, 0, "resUserAlreadyExist")]
        [InlineData("erik", "erik@", 0, "resEmailIsNotValid")]
        [InlineData("erik", null, 1, "resActivePeriodNotValid")]
        [InlineData("erik", null, 2, "resInactivePeriodNotValid")]
        public void SetUser_RefusesInvalidEntriesOfANewUser(string name, string eMail, int reversedPeriod, string message)
        {
            var user = new User { UserName = name, EMail = eMail };
            user.ChangeGroup(1);
            user.IsActiveForDefiniteTime = reversedPeriod == 1;
            user.IsInactiveForDefiniteTime = reversedPeriod == 2;
            // Both periods start tomorrow and end today, so whichever flag is on sees an end
            // before its start; with neither flag on, the reversed dates play no part.
            user.ActiveDayStart = user.InactiveDayStart = DateTime.Today.AddDays(1);
            user.ActiveDayEnd = user.InactiveDayEnd = DateTime.Today;

            Return saved = Settled(user.SetUser);

            Assert.False(saved.Successful);
            // Every message goes through string.Format with the maximum length, and messages
            // without a placeholder come back unchanged.
            Assert.Equal(string.Format(Text(message), AdditionalFunctions.MaxUsernameLength), saved.Message);
            // Only the ADMIN case should report an existing name, so the check is expected to
            // match the seeded Admin whatever the case of the letters.
            Assert.Equal(name == "ADMIN", user.IsNewUserNameExists(name));
        }

        [Fact]
        public void SetUser_StoresChangesButKeepsTheSystemUsersName()
        {
            User user = AddUser("edith");
            user.FirstName = "Edith";
            user.EMail = "edith.meyer@example.com";
            // The change date is read from a fresh load before the save, so that the later
            // comparison proves the save moved it forward.
            DateTime changedBefore = new User("edith").ChangedDate;

            Assert.True(Settled(user.SetUser).Successful);

            var stored = new User("edith");
            Assert.Equal("Edith", stored.FirstName);
            Assert.Equal("edith.meyer@example.com", stored.EMail);
            Assert.True(stored.ChangedDate > changedBefore);

            // The rename clashes with Admin, and the MaxLogins override made on the same object
            // must not be stored either, so the failed save writes nothing.
            user.UserName = "ADMIN";
            user.Settings.MaxLogins.InheritFromGroup = false;
            user.Settings.MaxLogins.Value = 4;
            Return renamed = Settled(user.SetUser);
            Assert.False(renamed.Successful);
            Assert.Equal(Text("resUserAlreadyExist"), renamed.Message);
            Assert.True(new User("edith").Settings.MaxLogins.InheritFromGroup);

            // The seeded user with id 1 accepts other changes, but its user name stays Admin even
            // though the save succeeds.
            var admin = new User("Admin") { UserName = "Boss", FirstName = "Chief" };
            Assert.True(Settled(admin.SetUser).Successful);
            Assert.Equal("Chief", new User(1).FirstName);
            Assert.Equal("Admin", new User(1).UserName);
        }

        [Fact]
        public void SetDeleted_HidesTheUserAndRefusesLogInAndChanges()
        {
            User user = AddUser("dora");

            Assert.True(Settled(user.SetDeleted));

            Assert.Contains("dora", new UserCollection(UserStates.Deleted).Select(u => u.UserName));
            Assert.DoesNotContain("dora", new UserCollection(UserStates.Undeleted).Select(u => u.UserName));
            Assert.Equal(-6, new User("dora").AuthenticationAndValidation(Password).Data);
            Assert.False(Settled(user.SetUser).Successful);
        }

        [Fact]
        public void ChangeGroup_TakesTheNewGroupsSettingsAndRightsAndKeepsOwnRights()
        {
            var night = new Group { GroupName = "Night shift" };
            night.Settings.MaxLogins.Value = 5;
            // Chamber 0 of the new group allows QuitErrors; the user starts in group 1, where
            // chamber 0 has ChangeValues on, as asserted below.
            night.Rights.ChamberRights[0].QuitErrors.Value = true;
            Assert.True(Settled(night.SetGroup).Successful);
            User user = AddUser("gus", edit: u =>
            {
                // The added entry ends up at index 2, so the user already holds two chamber
                // entries; its own ArchivingData override must survive the group change.
                u.Rights.ChamberRights.Add(new ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights.UserRightsChamber { ExternalId = 2 });
                u.Rights.ChamberRights[2].ArchivingData.InheritFromGroup = false;
                u.Rights.ChamberRights[2].ArchivingData.Value = false;
            });
            Assert.True(user.Rights.ChamberRights[0].ChangeValues.Value);

            user.ChangeGroup(night.GroupId);
            Assert.True(Settled(user.SetUser).Successful);

            var stored = new User("gus");
            Assert.Equal("Night shift", stored.GroupName);
            Assert.Equal(5, stored.Settings.MaxLogins.Value);
            Assert.True(stored.Rights.ChamberRights[0].QuitErrors.Value);
            // Inherited chamber values follow the new group, so ChangeValues from the old group is
            // gone.
            Assert.False(stored.Rights.ChamberRights[0].ChangeValues.Value);
            Assert.False(stored.Rights.ChamberRights[2].ArchivingData.InheritFromGroup);
        }

        [Fact]
        public void ChangeGroup_AndAnOwnSettingInOneSave_KeepTheUsersSettingsRow()
        {
            var evening = new Group { GroupName = "Evening shift" };
            evening.Settings.MaxLogins.Value = 4;
            Assert.True(Settled(evening.SetGroup).Successful);
            User user = AddUser("ines", edit: u =>
            {
                u.Settings.MaxLogins.InheritFromGroup = false;
                u.Settings.MaxLogins.Value = 7;
            });
            // The Settings row count is taken before the combined save, so the final check proves
            // the existing row was updated and no new row was added.
            object rows = _db.Execute("SELECT COUNT(*) FROM [Settings]", scalar: true);

            user.ChangeGroup(evening.GroupId);
            user.Settings.MaxLogins.Value = 6;
            Assert.True(Settled(user.SetUser).Successful);

            var stored = new User("ines");
            Assert.False(stored.Settings.MaxLogins.InheritFromGroup);
            Assert.Equal(6, stored.Settings.MaxLogins.Value);
            Assert.Equal(rows, _db.Execute("SELECT COUNT(*) FROM [Settings]", scalar: true));
        }

        [Fact]
        public void UserCollection_ListsUsersByState()
        {
            // now is captured once, so both definite periods bracket the same instant.
            DateTime now = DateTime.Now;
            AddUser("l-active");
            AddUser("l-locked", edit: u => u.IsLocked = true);
            AddUser("l-off", edit: u => u.IsActive = false);
            Assert.True(Settled(AddUser("l-deleted").SetDeleted));
            AddUser("l-away", edit: u => { u.IsInactiveForDefiniteTime = true; u.InactiveDayStart = now.AddDays(-1); u.InactiveDayEnd = now.AddDays(1); });
            AddUser("l-temp", edit: u => { u.IsActive = false; u.IsActiveForDefiniteTime = true; u.ActiveDayStart = now.AddDays(-1); u.ActiveDayEnd = now.AddDays(1); });
            // Logging in successfully is what puts l-online in the LoggedIn list.
            Assert.Equal(1, AddUser("l-online").AuthenticationAndValidation(Password).Data);

            // The l- prefix filters out users left by other tests, and ordinal ordering makes the
            // joined string stable.
            Func<UserStates, string> names = state => string.Join(" ", new UserCollection(state)
                .Select(u => u.UserName).Where(n => n.StartsWith("l-")).OrderBy(n => n, StringComparer.Ordinal));

            Assert.Equal("l-active l-away l-deleted l-locked l-off l-online l-temp", names(UserStates.All));
            Assert.Equal("l-active l-away l-locked l-off l-online l-temp", names(UserStates.Undeleted));
            Assert.Equal("l-online", names(UserStates.LoggedIn));
            // Active includes the locked user and l-temp, which is inactive but inside its active
            // period; Inactive includes l-away inside its inactive period.
            Assert.Equal("l-active l-locked l-online l-temp", names(UserStates.Active));
            Assert.Equal("l-locked", names(UserStates.Locked));
            Assert.Equal("l-away l-off", names(UserStates.Inactive));
            Assert.Equal("l-deleted", names(UserStates.Deleted));
        }
    }
}

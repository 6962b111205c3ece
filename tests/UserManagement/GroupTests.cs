/*
 * Covers saving groups with SetGroup and SetDeleted, listing them by GroupStates, and passing
 * group rights and settings on to users. All tests share the fixture database, so each one uses
 * its own group and user names. Saves go through the fixture's Settled helper. The last test reads
 * the same user three times: as the group passes values on, with overrides of its own, and after
 * the group's rights rows are deleted.
 */
using System.Linq;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights;
using Xunit;
using static Security.Tests.UserManagement.UmDatabase;

namespace Security.Tests.UserManagement
{
    public class GroupTests : IClassFixture<UmDatabase>
    {
        private readonly UmDatabase _db;

        public GroupTests(UmDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void SetGroup_CreatesAndRefusesDuplicateOrEmptyNames()
        {
            var group = new Group { GroupName = "Operators", IsActive = false };
            Assert.True(Settled(group.SetGroup).Successful);
            // The new group receives an id above 1.
            Assert.True(group.GroupId > 1);
            Assert.Contains("Operators", new GroupCollection(GroupStates.Inactive).Select(g => g.GroupName));

            // The name check ignores case: "operators" is refused because "Operators" exists.
            Return duplicate = Settled(new Group { GroupName = "operators" }.SetGroup);
            Assert.False(duplicate.Successful);
            Assert.Equal(Text("resGroupAlreadyExist"), duplicate.Message);

            Return empty = Settled(new Group().SetGroup);
            Assert.False(empty.Successful);
            Assert.Equal(Text("resGroupMustNotBeEmpty"), empty.Message);
            var names = new GroupCollection(GroupStates.All).Select(g => g.GroupName).ToList();
            // After both refused saves, exactly one group named operators, in any case, exists and
            // none has an empty name.
            Assert.Single(names, n => n.ToLowerInvariant() == "operators");
            Assert.DoesNotContain("", names);

            var fitters = new Group { GroupName = "Fitters" };
            Assert.True(Settled(fitters.SetGroup).Successful);
            fitters.GroupName = "OPERATORS";
            fitters.Settings.MaxLogins.Value = 4;
            Return renamed = Settled(fitters.SetGroup);
            // The rename is refused as a whole, so MaxLogins 4 from the same save is not stored
            // either.
            Assert.False(renamed.Successful);
            Assert.Equal(Text("resGroupAlreadyExist"), renamed.Message);
            Assert.NotEqual(4, new Group("Fitters").Settings.MaxLogins.Value);
            fitters.GroupName = "FITTERS";
            // A new spelling of the group's own name is accepted, so the duplicate check skips the
            // group being saved.
            Assert.True(Settled(fitters.SetGroup).Successful);
        }

        [Fact]
        public void SetDeleted_HidesTheGroupAndRefusesItsUsers()
        {
            var group = new Group { GroupName = "Retired" };
            Assert.True(Settled(group.SetGroup).Successful);
            User user = AddUser("rita", group.GroupId);

            // Here Settled returns a value that is asserted directly as true.
            Assert.True(Settled(group.SetDeleted));

            Assert.Contains("Retired", new GroupCollection(GroupStates.Deleted).Select(g => g.GroupName));
            Assert.DoesNotContain("Retired", new GroupCollection(GroupStates.Undeleted).Select(g => g.GroupName));
            // A member of a deleted group is refused with -7 even with the right password.
            Assert.Equal(-7, user.AuthenticationAndValidation(Password).Data);
            Assert.False(Settled(new Group("Retired").SetGroup).Successful);
        }

        [Fact]
        public void RightsAndSettings_AreInheritedFromTheGroupUnlessTheUserHasHisOwn()
        {
            var lab = new Group { GroupName = "Lab" };
            lab.Settings.MaxLogins.Value = 5;
            lab.Rights.SystemRights.ViewReports.Value = true;
            lab.Rights.ChamberRights[0].ChangeValues.Value = true;
            lab.Rights.ChamberRights.Add(new GroupRightsChamber { ExternalId = 2 });
            lab.Rights.ChamberRights[2].ChangeValues.Value = false;
            lab.Rights.ChamberRights[2].ChangeValues.FromAllChamber = false;
            Assert.True(Settled(lab.SetGroup).Successful);

            var group = new Group("Lab");
            Assert.Equal(5, group.Settings.MaxLogins.Value);
            Assert.True(group.Rights.SystemRights.ViewReports.Value);
            Assert.True(group.Rights.ChamberRights[0].ChangeValues.Value);
            Assert.False(group.Rights.ChamberRights[2].ChangeValues.Value);
            // The chamber 2 entry stores false itself, while InheritedValue still carries true.
            Assert.True(group.Rights.ChamberRights[2].ChangeValues.InheritedValue);

            User user = AddUser("lara", group.GroupId);
            // A new user inherits by default, so its values equal the group's: MaxLogins 5 and
            // ViewReports true.
            Assert.True(user.Settings.MaxLogins.InheritFromGroup);
            Assert.Equal(5, user.Settings.MaxLogins.Value);
            Assert.True(user.Rights.SystemRights.ViewReports.Value);
            Assert.False(user.Rights.ChamberRights[2].ChangeValues.Value);

            user.Settings.MaxLogins.InheritFromGroup = false;
            user.Settings.MaxLogins.Value = 7;
            user.Rights.SystemRights.ViewReports.InheritFromGroup = false;
            user.Rights.SystemRights.ViewReports.Value = false;
            Assert.True(Settled(user.SetUser).Successful);

            var stored = new User("lara");
            Assert.Equal(7, stored.Settings.MaxLogins.Value);
            // After the override is stored, Value holds the user's 7 while InheritedValue still
            // shows the group's 5.
            Assert.Equal(5, stored.Settings.MaxLogins.InheritedValue);
            Assert.False(stored.Rights.SystemRights.ViewReports.Value);
            Assert.True(stored.Rights.SystemRights.ViewReports.InheritedValue);
            Assert.True(stored.Rights.ChamberRights[0].ChangeValues.Value);

            // A group whose rights were never saved has no value to pass on.
            _db.Execute("DELETE FROM [GroupRightConnector] WHERE groupId = " + group.GroupId);
            var orphan = new User("lara");
            Assert.False(orphan.Rights.SystemRights.ViewReports.Value || orphan.Rights.SystemRights.ViewReports.InheritedValue);
        }
    }
}

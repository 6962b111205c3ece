/*
 * Covers ChangePassword and SetPasswordWithoutValidation, using the Data codes and messages they
 * return. The constructor turns Part11 off. xUnit builds a new instance for each test, so every
 * test starts with Part11 off, and only the Part11 test switches it on. Each test adds its own
 * user and then checks which password logs in.
 */
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using Xunit;
using static Security.Tests.UserManagement.UmDatabase;

namespace Security.Tests.UserManagement
{
    public class PasswordTests : IClassFixture<UmDatabase>
    {
        public PasswordTests()
        {
            Part11(false);
        }

        // Administrators need at least 8 characters.
        [Theory]
        [InlineData("wrong", "new-pass-1", "new-pass-1", -1)]
        [InlineData(Password, "new-pass-1", "new-pass-2", -2)]
        [InlineData(Password, "short", "short", -5)]
        [InlineData(Password, "Forbidden-1", "Forbidden-1", -6)]
        public void ChangePassword_RefusesAndKeepsTheOldPassword(string old, string newPassword, string confirm, int code)
        {
            // The forbidden password is stored first, so the last row can be refused with -6.
            Assert.True(new InvalidPassword("Forbidden-1").Set().Successful);
            // The name takes the code, for example refused5 for -5, so each row gets its own user.
            User user = AddUser("refused" + -code);

            var changed = (Return<int>)Settled(() => user.ChangePassword(old, newPassword, confirm));

            Assert.False(changed.Successful);
            Assert.Equal(code, changed.Data);
            // After each refusal the old password still logs in with 1.
            Assert.Equal(1, new User(user.UserId).AuthenticationAndValidation(Password).Data);
        }

        [Fact]
        public void ChangePassword_SetsTheNewPasswordAndClearsMustChange()
        {
            User user = AddUser("chris", edit: u => u.IfMustChangePassword = true);
            Assert.Equal(-5, user.AuthenticationAndValidation(Password).Data);

            var changed = (Return<int>)Settled(() => user.ChangePassword(Password, "new-pass-1", "new-pass-1"));

            Assert.Equal(1, changed.Data);
            // After the change the old password gets -1 and the new one gets 1.
            Assert.Equal(-1, new User("chris").AuthenticationAndValidation(Password).Data);
            Assert.Equal(1, new User("chris").AuthenticationAndValidation("new-pass-1").Data);
        }

        [Fact]
        public void ChangePassword_Part11RefusesTheSameAndEarlierPasswords()
        {
            User user = AddUser("petronella");
            Part11(true);

            // With Part11 on, an unchanged password gets -4, the user name as password gets -3 and
            // simplepassword gets -7.
            Assert.Equal(-4, ((Return<int>)user.ChangePassword(Password, Password, Password)).Data);
            Assert.Equal(-3, ((Return<int>)user.ChangePassword(Password, "petronella", "petronella")).Data);
            Assert.Equal(-7, ((Return<int>)user.ChangePassword(Password, "simplepassword", "simplepassword")).Data);
            Assert.Equal(1, ((Return<int>)Settled(() => user.ChangePassword(Password, "Second-12", "Second-12"))).Data);
            Assert.Equal(1, ((Return<int>)Settled(() => user.ChangePassword("Second-12", "Third-123", "Third-123"))).Data);
            Return<int> reused = (Return<int>)user.ChangePassword("Third-123", "Second-12", "Second-12");

            // After Second-12 and then Third-123 were set, going back to Second-12 is refused as
            // already used.
            Assert.Equal(-8, reused.Data);
            Assert.Equal(Text("resNewPasswordAlreadyUsedInThePast"), reused.Message);
            Assert.False(AdditionalFunctions.IsPasswordValid(user.UserId, "Second-12").Successful);
        }

        [Fact]
        public void SetPasswordWithoutValidation_StoresThePasswordOrReportsWhyNot()
        {
            User user = AddUser("sven");
            Return mismatch = user.SetPasswordWithoutValidation("x", "y");
            Assert.False(mismatch.Successful);
            Assert.Equal(Text("resPasswordConfirmationWrong"), mismatch.Message);

            // "x" is stored despite its length because this call skips validation and only checks
            // that both values match.
            Assert.True(Settled(() => user.SetPasswordWithoutValidation("x", "x")).Successful);
            Assert.Equal(1, new User("sven").AuthenticationAndValidation("x").Data);

            Assert.True(Settled(user.SetDeleted));
            Return deleted = user.SetPasswordWithoutValidation("y", "y");
            Assert.False(deleted.Successful);
            // For a deleted user the message is resUserIsDeleted, a newLine and
            // resChangesNotPossible, and ChangePassword answers -9.
            Assert.Equal(Text("resUserIsDeleted") + Text("newLine") + Text("resChangesNotPossible"), deleted.Message);
            Assert.Equal(-9, ((Return<int>)new User("sven").ChangePassword("x", "new-pass-1", "new-pass-1")).Data);
        }
    }
}

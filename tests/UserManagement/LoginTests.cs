/*
 * Checks User.AuthenticationAndValidation and CheckValidation against the fixture database, using
 * the numeric Data code and message of each result. Each test adds its own user with the fixture's
 * AddUser and shared Password. Most tests then reload that user with new User(...) to check what
 * was stored. Some tests write dates straight into the Users table. One sets TZ so the expiry date
 * is checked in a local zone ahead of UTC.
 */
using System;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using Xunit;
using static Security.Tests.UserManagement.UmDatabase;

namespace Security.Tests.UserManagement
{
    public class LoginTests : IClassFixture<UmDatabase>
    {
        private readonly UmDatabase _db;

        public LoginTests(UmDatabase db)
        {
            _db = db;
        }

        [Fact]
        public void SystemUser_FirstPasswordMustBeChangedAndWrongOnesNeverLock()
        {
            var admin = new User("Admin");
            // Six wrong attempts all return -1 and none locks Admin, unlike an ordinary user, who
            // is locked on the third.
            for (int i = 0; i < 6; i++)
                Assert.Equal(-1, admin.AuthenticationAndValidation("wrong").Data);

            Return<int> login = new User("Admin").AuthenticationAndValidation("admin");
            Assert.Equal(-5, login.Data);
            Assert.Equal(Text("resUserMustChangePassword"), login.Message);
        }

        [Fact]
        public void RightPassword_LogsInAndResetsTheWrongLoginCounter()
        {
            User user = AddUser("anna");
            Assert.Equal(-1, user.AuthenticationAndValidation("wrong").Data);
            // A fresh load shows the failed attempt was stored.
            Assert.Equal(1, new User("anna").WrongLoginCounter);

            Return<int> login = user.AuthenticationAndValidation(Password);

            Assert.True(login.Successful);
            Assert.Equal(1, login.Data);
            var stored = new User("anna");
            Assert.True(stored.IsLoggedIn);
            Assert.Equal(0, stored.WrongLoginCounter);
            // LastLoginDate must lie within one minute of now.
            Assert.True(DateTime.Now - stored.LastLoginDate < TimeSpan.FromMinutes(1));
        }

        [Fact]
        public void WrongPassword_LocksTheUserAfterMaxLogins()
        {
            User user = AddUser("bert");

            Assert.Equal(Text("resUserOrPasswordNotValid"), user.AuthenticationAndValidation("wrong").Message);
            Assert.Equal(Text("resUserOrPasswordNotValid"), user.AuthenticationAndValidation("wrong").Message);
            Assert.False(new User("bert").IsLocked);
            Return<int> third = user.AuthenticationAndValidation("wrong");

            // The third wrong attempt locks the user and its message changes to resUserWasLocked.
            Assert.Equal(Text("resUserWasLocked"), third.Message);
            Assert.True(new User("bert").IsLocked);
            Return<int> right = new User("bert").AuthenticationAndValidation(Password);
            // Once locked, even the right password gets -1 with resUserIsLocked.
            Assert.Equal(-1, right.Data);
            Assert.Equal(Text("resUserIsLocked"), right.Message);
        }

        [Fact]
        public void MustChangePassword_RefusesTheLogIn()
        {
            User user = AddUser("carl", edit: u => u.IfMustChangePassword = true);

            Assert.Equal(-5, user.AuthenticationAndValidation(Password).Data);
            Assert.False(new User("carl").IsLoggedIn);
        }

        // The Administrators group's passwords are valid for 60 days, with a hint 7 days before
        // that names the last day, also in a time zone ahead of UTC.
        [Theory]
        [InlineData(0, 1)]
        [InlineData(55, 2)]
        [InlineData(61, -5)]
        public void PasswordAge_WarnsBeforeAndRefusesAfterExpiry(int daysAgo, int code)
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            // Clearing the cached zone data makes the new TZ value take effect for local time;
            // finally restores the old value and clears the cache again.
            Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
            TimeZoneInfo.ClearCachedData();
            try
            {
                User user = AddUser("age" + daysAgo);
                // The change date is written directly, so the password is daysAgo days old when
                // the user logs in.
                _db.Execute("UPDATE [Users] SET passwordChangeDate = @value WHERE userId = " + user.UserId, DateTime.Now.AddDays(-daysAgo));

                Return<int> login = new User(user.UserId).AuthenticationAndValidation(Password);

                // 0 days gives 1, 55 days gives the warning 2, and 61 days gives -5.
                Assert.Equal(code, login.Data);
                Assert.Equal(code > 0, login.Successful);
                // The user is logged in only for a positive code.
                Assert.Equal(code > 0, new User(user.UserId).IsLoggedIn);
                if (code == 2)
                    Assert.Contains(DateTime.Today.AddDays(60 - daysAgo).ToShortDateString(), login.Message);
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        // An active user may be inactive for a period; an inactive one may be active for a period.
        [Theory]
        [InlineData(true, -1, 1, -3, "resUserIsTemporarilyDeactivated")]
        [InlineData(false, null, null, -2, "resUserIsTemporarilyDeactivated")]
        [InlineData(false, -3, -1, -3, "resValidityTimeIsExpired")]
        [InlineData(false, -1, 1, 1, "resIsLoggedIn")]
        public void ActivePeriods_DecideTheLogIn(bool active, int? fromDays, int? toDays, int code, string message)
        {
            // A random suffix keeps the names apart, since all four rows share one database.
            User user = AddUser("period" + Guid.NewGuid().ToString("N").Substring(0, 8), edit: u =>
            {
                u.IsActive = active;
                // Without fromDays no period is set; toDays is read whenever fromDays is given.
                if (fromDays == null)
                    return;
                DateTime from = DateTime.Now.AddDays(fromDays.Value), to = DateTime.Now.AddDays(toDays.Value);
                if (active)
                {
                    u.IsInactiveForDefiniteTime = true;
                    u.InactiveDayStart = from;
                    u.InactiveDayEnd = to;
                }
                else
                {
                    u.IsActiveForDefiniteTime = true;
                    u.ActiveDayStart = from;
                    u.ActiveDayEnd = to;
                }
            });

            // Row one gives -3 for an active user inside an inactive period. An inactive user
            // without a period gets -2, and one whose active period ended yesterday gets -3 with
            // resValidityTimeIsExpired. Inside an active period an inactive user gets 1.
            Return<int> login = new User(user.UserId).AuthenticationAndValidation(Password);

            Assert.Equal(code, login.Data);
            Assert.Equal(Text(message), login.Message);
        }

        [Fact]
        public void CheckValidation_JudgesTheStoredUserWithoutPassword()
        {
            User user = AddUser("dina");
            // CheckValidation gives 1 for a valid user, -1 once locked and -5 once a password
            // change is required.
            Assert.Equal(1, user.CheckValidation().Data);

            user.IsLocked = true;
            Assert.True(Settled(user.SetUser).Successful);
            Assert.Equal(-1, new User("dina").CheckValidation().Data);

            user.IsLocked = false;
            user.IfMustChangePassword = true;
            Assert.True(Settled(user.SetUser).Successful);
            Assert.Equal(-5, new User("dina").CheckValidation().Data);
        }
    }
}

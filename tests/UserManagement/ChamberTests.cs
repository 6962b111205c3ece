/*
 * Saves chambers and forbidden passwords through the UmDatabase fixture and reads them back.
 * Collections are filled, stored with Update, reloaded with LoadFromDb, edited and stored again.
 * Single records are then checked by their external id. Forbidden passwords are checked with
 * AdditionalFunctions.IsPasswordValid.
 */
using System;
using System.Linq;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using Xunit;
using static Security.Tests.UserManagement.UmDatabase;

namespace Security.Tests.UserManagement
{
    public class ChamberTests : IClassFixture<UmDatabase>
    {
        [Fact]
        public void Chambers_AreAddedChangedAndRemoved()
        {
            var chambers = new ChamberCollection
            {
                new Chamber { ExternalId = 1, Name = "Climate", EnableUrc = true },
                new Chamber { ExternalId = 2, Name = "Stress" }
            };
            Assert.True(chambers.Update().Successful);

            var stored = new ChamberCollection();
            stored.LoadFromDb();
            Assert.Equal("Climate Stress", string.Join(" ", stored.Select(c => c.Name)));
            // stored[1] yields the chamber with EnableUrc set, which only ExternalId 1 had, so the
            // indexer here picks chambers by external id and not by position.
            Assert.True(stored[1].EnableUrc);
            stored[1].Name = "Climate 2";
            stored.Remove(2);
            Assert.True(stored.Update().Successful);

            Assert.Equal("Climate 2", new Chamber(1).Name);
            // Loading an external id that no longer exists throws a plain Exception whose message
            // is resChamberNotFound.
            Exception missing = Assert.Throws<Exception>(() => new Chamber(2));
            Assert.Equal(Text("resChamberNotFound"), missing.Message);

            var single = new Chamber { ExternalId = 3, Name = "Rain" };
            // The first Set assigns Id; the second Set stores the changed SyncUrc on that same
            // record.
            Assert.True(single.Set().Successful);
            Assert.True(single.Id > 0);
            single.SyncUrc = true;
            Assert.True(single.Set().Successful);
            Assert.True(new Chamber(3).SyncUrc);
        }

        [Fact]
        public void ForbiddenPasswords_AreListedAndRefused()
        {
            var single = new InvalidPassword("Secret-1");
            Assert.True(single.Set().Successful);
            Assert.True(single.Id > 0);

            var list = new InvalidPasswordCollection();
            list.LoadFromDb();
            list.Add(new InvalidPassword("Other-2"));
            Assert.True(list.Update().Successful);
            // A listed password is refused with Data -6.
            Assert.Equal(-6, ((Return<int>)AdditionalFunctions.IsPasswordValid("Other-2")).Data);
            Assert.False(AdditionalFunctions.IsPasswordValid("Secret-1").Successful);

            // Removal is by clear text, and Update stores it, after which Secret-1 becomes valid
            // again.
            list.Remove("Secret-1");
            Assert.True(list.Update().Successful);

            var stored = new InvalidPasswordCollection();
            stored.LoadFromDb();
            Assert.Equal(new[] { "Other-2" }, stored.Select(p => p.PasswordClear));
            Assert.True(AdditionalFunctions.IsPasswordValid("Secret-1").Successful);
        }
    }
}

/*
 * Builds a rights setup and runs both rights exporters against it. The setup has three chambers,
 * one group with chamber rights and three users in that group. InitPath points at the fixture
 * folder, and the files are read from its UM subfolder. Panel .cfg and web .xml files are parsed
 * as XML. PanelRights and WebGroups reduce them to sorted strings so each check compares one
 * string. Files appear only for the chambers with EnableUrc, named with the external id in three
 * digits.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Rights;
using Xunit;
using static Security.Tests.UserManagement.UmDatabase;

namespace Security.Tests.UserManagement
{
    public class ExportTests : IClassFixture<UmDatabase>
    {
        private readonly UmDatabase _db;

        public ExportTests(UmDatabase db)
        {
            _db = db;
        }

        // Chambers 1 and 2 have URC, 3 has not. Operators may change values on all chambers but
        // chamber 2, and quit errors everywhere. olga is active, lena locked, ivan inactive.
        [Fact]
        public void ExportRightsFile_WritesThePanelAndWebFilesPerChamber()
        {
            var chambers = new ChamberCollection
            {
                new Chamber { ExternalId = 1, Name = "One", EnableUrc = true },
                new Chamber { ExternalId = 2, Name = "Two", EnableUrc = true },
                new Chamber { ExternalId = 3, Name = "Three" }
            };
            Assert.True(chambers.Update().Successful);
            var group = new Group { GroupName = "Operators" };
            // Index 0 carries the rights that apply on all chambers unless an entry for a single
            // chamber overrides them.
            group.Rights.ChamberRights[0].ChangeValues.Value = true;
            group.Rights.ChamberRights[0].QuitErrors.Value = true;
            group.Rights.ChamberRights.Add(new GroupRightsChamber { ExternalId = 2 });
            // The entry added for chamber 2 is addressed as index 2 right after Add, so the list
            // already held two entries.
            group.Rights.ChamberRights[2].ChangeValues.Value = false;
            // With FromAllChamber false, this entry's own false holds on chamber 2 instead of
            // index 0's true.
            group.Rights.ChamberRights[2].ChangeValues.FromAllChamber = false;
            Assert.True(Settled(group.SetGroup).Successful);
            AddUser("olga", group.GroupId);
            AddUser("lena", group.GroupId, u => u.IsLocked = true);
            AddUser("ivan", group.GroupId, u => u.IsActive = false);
            TestRegistry.Set("InitPath", _db.Folder);

            new ExportToVisiWin().ExportRightsFile();
            new ExportToWebSeason().ExportRightsFile();

            string um = _db.Folder + "UM" + Path.DirectorySeparatorChar;
            Assert.Equal(new[] { "chamberRights_001.cfg", "chamberRights_001.xml", "chamberRights_002.cfg", "chamberRights_002.xml" },
                Directory.GetFiles(um).Select(Path.GetFileName).OrderBy(f => f));

            XElement panel1 = XElement.Load(um + "chamberRights_001.cfg"), panel2 = XElement.Load(um + "chamberRights_002.cfg");
            // The inactive user is left out of the panel file, while the locked one is kept.
            Assert.Equal("lena olga", string.Join(" ", panel1.Element("Users").Elements().Select(u => (string)u.Attribute("Name"))));
            XElement olga = panel1.Element("Users").Elements().Single(u => (string)u.Attribute("Name") == "olga");
            Assert.True(AdditionalFunctions.IsVisiWinHash(Password, (string)olga.Attribute("Password")));
            Assert.Equal("1 1", (string)olga.Attribute("PasswordIsCrypted") + " " + (string)olga.Attribute("State"));
            // The locked user is written with State 0, against 1 for the active one.
            Assert.Equal("0", (string)panel1.Element("Users").Elements().Single(u => (string)u.Attribute("Name") == "lena").Attribute("State"));
            // Fixture accounts outside this export are listed under RemovedUsers.
            Assert.Equal("admin userhigh userlow", string.Join(" ", panel1.Element("RemovedUsers").Elements().Select(u => (string)u.Attribute("Name"))));
            Assert.Equal("Setpoints StartManual StopManual QuitAll", PanelRights(panel1, "olga"));
            // On chamber 2 only QuitAll remains, because changing values, which maps to Setpoints,
            // StartManual and StopManual, is denied there.
            Assert.Equal("QuitAll", PanelRights(panel2, "olga"));

            XElement web1 = XElement.Load(um + "chamberRights_001.xml"), web2 = XElement.Load(um + "chamberRights_002.xml");
            Assert.Equal("Operators:ChamberAckError ChamberSetValues", WebGroups(web1));
            // For chamber 2 the web file holds one group for each user, named group#user.
            Assert.Equal("Operators#lena:ChamberAckError Operators#olga:ChamberAckError", WebGroups(web2));
            Assert.Equal("lena:Operators:true olga:Operators:false", string.Join(" ", web1.Element("Users").Elements()
                .Select(u => u.Element("Username").Value + ":" + u.Element("Group").Value + ":" + u.Element("Locked").Value).OrderBy(s => s)));
            // Every Hash must be a real value of at least 20 characters, never "-1".
            Assert.DoesNotContain(web1.Descendants("Hash"), h => h.Value == "-1" || h.Value.Length < 20);
        }

        private static string PanelRights(XElement file, string user)
        {
            // Panel groups are named after users, so a user's rights are read from the group
            // carrying their name.
            return string.Join(" ", file.Element("Groups").Elements().Single(g => (string)g.Attribute("Name") == user).Elements("Right").Select(r => r.Value));
        }

        private static string WebGroups(XElement file)
        {
            // Each group becomes "Name:rights", with the rights sorted and then the groups sorted,
            // so the file order does not matter.
            return string.Join(" ", file.Element("Groups").Elements().Select(g => g.Element("Name").Value + ":" +
                string.Join(" ", g.Descendants("Rights").Select(r => r.Value).OrderBy(r => r))).OrderBy(g => g));
        }
    }
}

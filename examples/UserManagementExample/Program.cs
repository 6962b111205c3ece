using System;
using System.Data.Common;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;

namespace UserManagementExample
{
    /// <summary>
    /// Runs the user management library as the host program does, on a new database made from
    /// the library's SQL script in the folder given as the first argument (default: um-example).
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "um-example") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder + "DB");

            // The host's installer sets these; the library finds its database and export folder there.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\simpati"))
            {
                key.SetValue("SystemPath", folder);
                key.SetValue("InitPath", folder);
            }

            string database = folder + "DB" + Path.DirectorySeparatorChar + "UserManagement.sdf";
            File.WriteAllBytes(database, new byte[0]);
            DbProviderFactory factory = DbProviderFactories.GetFactory("System.Data.SqlServerCe.4.0");
            using (DbConnection connection = factory.CreateConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                connection.ConnectionString = "Data Source=" + database;
                connection.Open();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserManagement.sql"));
                command.ExecuteNonQuery();
            }
            Console.WriteLine("Database made: " + database);

            var group = new Group { GroupName = "Operators" };
            group.Rights.ChamberRights[0].ChangeValues.Value = true;
            group.Rights.ChamberRights[0].StartPrograms.Value = true;
            group.Rights.ChamberRights[0].ReadProcessData.Value = true;
            Console.WriteLine("Create group Operators: " + group.SetGroup().Successful);

            var user = new User { UserName = "jdoe", FirstName = "Jane", LastName = "Doe" };
            user.ChangeGroup(group.GroupId);
            user.SetPasswordWithoutValidation("start-123", "start-123");
            Console.WriteLine("Create user jdoe: " + user.SetUser().Successful);

            Show("Log in with a wrong password", user.AuthenticationAndValidation("wrong"));
            Show("Log in with the right password", user.AuthenticationAndValidation("start-123"));
            Show("Change the password", user.ChangePassword("start-123", "Secret-2024", "Secret-2024"));
            Show("Log in with the new password", user.AuthenticationAndValidation("Secret-2024"));

            Console.WriteLine("Undeleted users:");
            foreach (User u in new UserCollection(UserStates.Undeleted))
                Console.WriteLine("  " + u.UserName + " (" + u.GroupName + ")");

            // Each save above also starts the library's own exports on threads of their own;
            // let them end before this one writes the same files.
            Thread.Sleep(1000);
            var chamber = new Chamber { ExternalId = 1, Name = "Chamber 1", EnableUrc = true };
            chamber.Set();
            new ExportToVisiWin().ExportRightsFile(new[] { chamber.ExternalId });
            new ExportToWebSeason().ExportRightsFile(new[] { chamber.ExternalId });
            foreach (string file in Directory.GetFiles(folder + "UM"))
                Console.WriteLine("Rights file: " + file);
        }

        private static void Show(string step, Return result)
        {
            Console.WriteLine(step + ": " + result.Successful + " (" + result.Message + ")");
        }
    }
}

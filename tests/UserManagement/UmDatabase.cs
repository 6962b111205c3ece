using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Threading;
using Microsoft.Win32;
using ObriRa.DALNOLOR.Simpati.Lib.UserManagment;
using Xunit;

namespace Security.Tests.UserManagement
{
    /// <summary>
    /// A fresh user management database for one test class, made from 005's SQL script through the
    /// registered provider, with SystemPath pointing at it. InitPath is cleared, so the library's
    /// background exports write nothing unless a test sets it.
    /// </summary>
    public sealed class UmDatabase : IDisposable
    {
        private static readonly ResourceManager Texts = new ResourceManager(
            "ObriRa.DALNOLOR.Simpati.Lib.UserManagment.Properties.Resources", typeof(User).Assembly);

        public const string Password = "pass-1234";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "um-tests-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;

        public UmDatabase()
        {
            Directory.CreateDirectory(Folder + "DB");
            File.WriteAllBytes(Folder + "DB/UserManagement.sdf", new byte[0]);
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UserManagement", "UserManagement.sql")));
            TestRegistry.Set("SystemPath", Folder);
            TestRegistry.Set("InitPath", null);
            Part11(false);
            // Every library object reads SystemPath anew; this also proves the seeded system user.
            Assert.Equal("Admin", new User("Admin").UserName);
        }

        public static string Text(string name) => Texts.GetString(name);

        public static void Part11(bool on)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\simpati\ElfuhrElf"))
                key.SetValue("Part11", on ? "1" : "0");
        }

        /// <summary>Runs SQL on the database, with an optional @value parameter; a scalar run gives its first value.</summary>
        public object Execute(string sql, object value = null, bool scalar = false)
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory("System.Data.SqlServerCe.4.0");
            using (DbConnection connection = factory.CreateConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                connection.ConnectionString = "Data Source=" + Folder + "DB/UserManagement.sdf";
                connection.Open();
                command.CommandText = sql;
                if (value != null)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@value";
                    parameter.Value = value;
                    command.Parameters.Add(parameter);
                }
                return scalar ? command.ExecuteScalar() : command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a save and waits for the rights exports the library starts on threads of its own
        /// after it, so that they never meet the next step.
        /// </summary>
        public static T Settled<T>(Func<T> save)
        {
            int before = Process.GetCurrentProcess().Threads.Count;
            T result = save();
            for (int i = 0; i < 500 && Process.GetCurrentProcess().Threads.Count > before; i++)
                Thread.Sleep(10);
            return result;
        }

        /// <summary>Creates a user in the group (default: the seeded Administrators) with <see cref="Password"/>.</summary>
        public static User AddUser(string name, long groupId = 1, Action<User> edit = null)
        {
            var user = new User { UserName = name, FirstName = "First", LastName = name, IfMustChangePassword = false };
            user.ChangeGroup(groupId);
            edit?.Invoke(user);
            Assert.True(user.SetPasswordWithoutValidation(Password, Password).Successful);
            Return saved = Settled(user.SetUser);
            Assert.True(saved.Successful, saved.Message);
            return user;
        }

        public void Dispose()
        {
            Part11(false);
        }
    }
}

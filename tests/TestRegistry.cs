using System;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Security.Tests
{
    /// <summary>
    /// Points Mono's registry at a fresh temporary folder before the first registry access of the
    /// test run, and sets or clears the values under HKLM\SOFTWARE\simpati.
    /// </summary>
    internal static class TestRegistry
    {
        [ModuleInitializer]
        internal static void UseTemporaryRegistry()
        {
            string folder = Path.Combine(Path.GetTempPath(), "security-tests-registry-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", folder);
        }

        public static void Set(string name, string value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\simpati"))
            {
                if (value == null)
                    key.DeleteValue(name, false);
                else
                    key.SetValue(name, value);
            }
        }
    }
}

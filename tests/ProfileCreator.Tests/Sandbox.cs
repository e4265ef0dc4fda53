using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProfileCreator.Tests
{
    /// <summary>
    /// Empties the temporary registry (test.runsettings points Mono's at it) and the desktop before
    /// each test, and writes registry entries for the tests.
    /// </summary>
    public class Sandbox
    {
        public static readonly string Desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

        public Sandbox()
        {
            Assert.StartsWith("/tmp/profilecreator-tests/", Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") + Desktop);
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            Registry.CurrentUser.DeleteSubKeyTree("Software", false);
            if (Directory.Exists(Desktop))
                Directory.Delete(Desktop, true);
            Directory.CreateDirectory(Desktop);
        }

        /// <summary>Writes name/value pairs under path; an int is written as a DWORD.</summary>
        public static void Set(RegistryKey root, string path, params object[] namesAndValues)
        {
            using (RegistryKey key = root.CreateSubKey(path))
                for (int i = 0; i < namesAndValues.Length; i += 2)
                    key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
        }

        public static string Get(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path))
                return (string)key.GetValue(name);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}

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
    /// each test, and writes the entries that the installers of the CAD programs and packages would.
    /// </summary>
    public class Sandbox
    {
        public const string Folder = "/tmp/profilecreator-tests/files/";
        public const string Acad = @"SOFTWARE\Autodesk\AutoCAD\R24.0\ACAD-4101:409";
        public const string AcadProfiles = @"Software\Autodesk\AutoCAD\R24.0\ACAD-4101:409\Profiles\";
        public const string BricsConfig = @"Software\Bricsys\Bricscad\R20.0.x64\UseCA-421A\Profiles\default\Config";
        public const string Unnamed = "<<unnamed profile>>";
        public static readonly string Desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        public static readonly string NL = Environment.NewLine;

        public Sandbox()
        {
            Assert.StartsWith("/tmp/profilecreator-tests/", Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH"));
            Assert.StartsWith("/tmp/profilecreator-tests/", Desktop);
            Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE", false);
            Registry.CurrentUser.DeleteSubKeyTree("Software", false);
            foreach (string dir in new[] { Desktop, Folder })
            {
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);
            }
        }

        /// <summary>Writes name/value pairs under path; an int is written as a DWORD.</summary>
        public static void Set(RegistryKey root, string path, params object[] namesAndValues)
        {
            using (RegistryKey key = root.CreateSubKey(path))
                for (int i = 0; i < namesAndValues.Length; i += 2)
                    key.SetValue((string)namesAndValues[i], namesAndValues[i + 1]);
        }

        public static object Get(RegistryKey root, string path, string name)
        {
            using (RegistryKey key = root.OpenSubKey(path))
                return key == null ? null : key.GetValue(name);
        }

        /// <summary>A 64-bit AutoCAD 2021 (R24) in Folder, whose profile Unnamed has ACAD and TRUSTEDPATHS.</summary>
        public static void InstallAcad()
        {
            Set(Registry.LocalMachine, Acad, "ProductName", "AutoCAD 2021", "AcadLocation", Folder + "acad");
            Set(Registry.CurrentUser, AcadProfiles + Unnamed + @"\General", "ACAD", @"C:\A");
            Set(Registry.CurrentUser, AcadProfiles + Unnamed + @"\Variables", "TRUSTEDPATHS", @"C:\T;");
        }

        /// <summary>A 64-bit BricsCAD V20 whose profile "default" has SRCHPATH.</summary>
        public static void InstallBricsCad()
        {
            Set(Registry.LocalMachine, @"SOFTWARE\Bricsys\Bricscad\R20.0.x64\UseCA-421A", "FullVersion", "20.2.06", "InstallDir", @"C:\Brics");
            Set(Registry.CurrentUser, BricsConfig, "SRCHPATH", @"C:\S");
        }

        /// <summary>A package installed in "c:\&lt;name&gt;\" unless a path is given, with its common files in "C:\Common\Stars\".</summary>
        public static void InstallPackage(string name, string version = "7.0", string language = "en", int r = 24, string under = @"SOFTWARE\", string path = null)
        {
            Set(Registry.LocalMachine, under + @"ZalnoVo\InstSettings\" + name, "ArsVersion", version, "ACADVer", "R24.0",
                "Path", path ?? @"C:\" + name + @"\", "R", r, "CommonFolder", @"C:\Common\Stars\", "Language", language);
        }

        internal static HostCADApplication Host(ProfileWizardControl wizard, string name)
        {
            return wizard.getAutodeskApplicationsList().Find(app => app.Name == name);
        }

        /// <summary>Chooses the host, all its packages and one of its profiles, as frmMain does.</summary>
        internal static ProfileWizardControl Choose(string hostName, string profileName)
        {
            ProfileWizardControl wizard = new ProfileWizardControl();
            HostCADApplication host = Host(wizard, hostName);
            wizard.setSelectedARSAplicationsList(wizard.GetAvailableArsApplications(host));
            wizard.setSelectedProfile(host.Profiles.Find(p => p.Name == profileName));
            wizard.setOldProfile();
            return wizard;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string button, int times = 1)
        {
            for (int i = 0; i < times; i++)
                Find<Button>(form, button).PerformClick();
        }

        public static string[] Shortcut(string name)
        {
            return File.ReadAllLines(Path.Combine(Desktop, name + ".lnk"));
        }
    }
}

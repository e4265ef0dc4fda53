/*
 * Checks what Finish writes into Sandbox's registry and folders. Package folders are appended to a
 * profile's search path (ACAD, or SRCHPATH for BricsCAD) and to TRUSTEDPATHS, a new profile is
 * copied whole from its source, and a desktop shortcut is read back through Shortcut. Tests either
 * click through frmMain or take a ProfileWizardControl from Choose and call ExecuteCreation.
 * Further tests pin which packages each host is offered and that a refused Finish writes nothing
 * at all.
 */
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ProfileCreator.Tests
{
    /// <summary>Finish and the shortcut, and the rules the wizard's jobs rest on.</summary>
    public class FinishTests : Sandbox
    {
        /// <summary>
        /// Key of a second profile beside the one InstallAcad makes; its values are read back to
        /// prove that a copy leaves the source alone.
        /// </summary>
        private const string Arch = AcadProfiles + "arch";

        /// <summary>A profile that is not pure AutoCAD, and AecBase.dbx in the host's folder.</summary>
        private static void InstallArchitecture()
        {
            InstallAcad();
            Set(Registry.CurrentUser, Arch, "IsPureAcadProfile", 0);
            Set(Registry.CurrentUser, Arch + @"\General", "ACAD", @"C:\A");
            Set(Registry.CurrentUser, Arch + @"\Dialogs\Open", "Folder", @"C:\Drawings");
            Directory.CreateDirectory(Folder + "acad");
            File.WriteAllText(Folder + "acad/AecBase.dbx", "");
        }

        [Fact]
        public void FinishOnANewProfileCopiesTheSourceWholeThenAddsThePackages()
        {
            InstallArchitecture();
            InstallPackage("roads");
            using (frmMain form = new frmMain())
            {
                form.Show();
                // Three clicks reach the profile page; picking arch as the source and giving a new
                // name makes the job a copy.
                Click(form, "btNext", 3);
                Find<ListBox>(form, "lsbProfiles").SelectedItem = Find<ListBox>(form, "lsbProfiles").Items.Cast<CADProfile>().Single(p => p.Name == "arch");
                Find<RadioButton>(form, "rbtNovi").Checked = true;
                Find<TextBox>(form, "txtNoviProfilNaziv").Text = "work";
                Click(form, "btNext");
                // The summary names source and new profile each on its own line, caption, a space,
                // then the name.
                Assert.Contains(ProfileUtility.GetMsg(3043) + NL + ProfileUtility.GetMsg(3044) + " arch" + NL + ProfileUtility.GetMsg(3045) + " work" + NL,
                    Find<TextBox>(form, "txtResume").Text);
                Click(form, "btNext");
            }
            string work = AcadProfiles + "work";
            // The copy's path is lower-cased, and the package's two folders follow the copied
            // entry in this order.
            Assert.Equal(@"c:\a;c:\roads\;c:\common\stars\", Get(Registry.CurrentUser, work + @"\General", "ACAD"));
            Assert.Equal(@"C:\Drawings", Get(Registry.CurrentUser, work + @"\Dialogs\Open", "Folder"));
            // The copy keeps the registry type instead of turning the DWORD into a string.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(work))
                Assert.Equal(RegistryValueKind.DWord, key.GetValueKind("IsPureAcadProfile"));
            Assert.Equal(@"C:\A", Get(Registry.CurrentUser, Arch + @"\General", "ACAD"));
            // No name was typed, so the shortcut is named host, " - ", profile, and the module is
            // loaded before /p picks the profile.
            Assert.Equal(string.Format("Arguments=/ld \"{0}acad\\AecBase.dbx\" /p \"work\"", Folder), Shortcut("AutoCAD 2021 - work")[1]);
        }

        [Fact]
        public void FinishOnABricsCadProfileAddsThePackagesToSrchpath()
        {
            InstallBricsCad();
            // r: 20 is the BricsCAD host's R; a package of another R would be refused, as the
            // refusal test shows.
            InstallPackage("roads", r: 20);
            Assert.True(Choose("Bricscad V20 - 20.2.06", "default").ExecuteCreation());
            // BricsCAD keeps its search path in SRCHPATH under BricsConfig rather than in a
            // profile's General key.
            Assert.Equal(@"c:\s;c:\roads\;c:\common\stars\", Get(Registry.CurrentUser, BricsConfig, "SRCHPATH"));
        }

        [Fact]
        public void ShortcutStartsTheHostWithTheProfileTheExtraModuleAndThePackageIcon()
        {
            InstallArchitecture();
            // The package's path is a real folder, so its Urbano.ico becomes the shortcut's icon.
            InstallPackage("roads", path: Folder + "roads/");
            Directory.CreateDirectory(Folder + "roads");
            File.WriteAllText(Folder + "roads/Urbano.ico", "");
            ProfileWizardControl wizard = Choose("AutoCAD 2021", "arch");
            // The name given here is both the shortcut's file name, as Shortcut reads it, and its
            // Description.
            wizard.SetCreateShortcut("cad");
            Assert.True(wizard.ExecuteCreation());
            Assert.Equal(new[]
            {
                "TargetPath=" + Folder + @"acad\acad.exe",
                string.Format("Arguments=/ld \"{0}acad\\AecBase.dbx\" /p \"arch\"", Folder),
                "IconLocation=" + Folder + "roads/Urbano.ico",
                "Description=cad"
            }, Shortcut("cad"));
        }

        [Fact]
        public void ShortcutLeavesOutTheExtraModuleForAPureProfileOrWithoutTheFileAndStartsBricsCad()
        {
            InstallArchitecture();
            File.Delete(Folder + "acad/AecBase.dbx");
            InstallBricsCad();
            // Rows are host, profile and expected target: the unnamed profile stands for the pure
            // case, arch has lost AecBase.dbx, and BricsCAD takes no module.
            string[,] cases = { { "AutoCAD 2021", Unnamed, Folder + @"acad\acad.exe" }, { "AutoCAD 2021", "arch", Folder + @"acad\acad.exe" }, { "Bricscad V20 - 20.2.06", "default", @"C:\Brics\bricscad.exe" } };
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                ProfileWizardControl wizard = Choose(cases[i, 0], cases[i, 1]);
                wizard.SetCreateShortcut("cad" + i);
                Assert.True(wizard.ExecuteCreation());
                // With no module the arguments start with a space before /p, and without a package
                // icon IconLocation is empty; Description is not compared.
                Assert.Equal(new[] { "TargetPath=" + cases[i, 2], "Arguments= /p \"" + cases[i, 1] + "\"", "IconLocation=" }, Shortcut("cad" + i).Take(3));
            }
        }

        [Fact]
        public void PackageFilterWantsVersion7AndTheHostsBitnessAndR()
        {
            InstallAcad();
            Set(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\Autodesk\AutoCAD\R24.0\ACAD-4001:409", "ProductName", "AutoCAD 2021 x86", "AcadLocation", @"C:\Acad32");
            Set(Registry.LocalMachine, @"SOFTWARE\Autodesk\AutoCAD\R9.0\ACAD-1", "ProductName", "AutoCAD 9", "AcadLocation", @"C:\Acad9");
            // InstallPackage's defaults fit the 64-bit R24 host; each other package breaks one
            // rule: version 6.1, R 23, the 32-bit view, or R 0.
            InstallPackage("fits");
            InstallPackage("old", version: "6.1");
            InstallPackage("other r", r: 23);
            InstallPackage("x86", under: @"SOFTWARE\Wow6432Node\");
            InstallPackage("r zero", r: 0);
            ProfileWizardControl wizard = new ProfileWizardControl();
            string[,] offers = { { "AutoCAD 2021", "fits" }, { "AutoCAD 2021 x86", "x86" }, { "AutoCAD 9", "r zero" } };
            for (int i = 0; i < offers.GetLength(0); i++)
                Assert.Equal(new[] { offers[i, 1] }, wizard.GetAvailableArsApplications(Host(wizard, offers[i, 0])).Select(p => p.Name));
        }

        [Fact]
        public void FinishIsRefusedAndWritesNothingWhenThePackagesDisagreeOrDoNotFitOrTheNewProfileHasNoName()
        {
            InstallAcad();
            InstallPackage("roads");
            InstallPackage("bridges", version: "7.1");
            InstallPackage("ceste", language: "hr");
            InstallPackage("other r", r: 23);
            InstallPackage("x86", under: @"SOFTWARE\Wow6432Node\");
            List<ArsApplicationInfo> all = new List<ArsApplicationInfo>();
            // Every installed package is gathered regardless of host, so the choices below get
            // past the add-on page's filter.
            ProfileUtility.GetZalnoVoApplications(ref all);
            string[][] choices = { new[] { "roads", "bridges" }, new[] { "roads", "ceste" }, new[] { "roads", "other r" }, new[] { "other r" }, new[] { "x86" } };
            foreach (string[] names in choices)
            {
                ProfileWizardControl wizard = Choose("AutoCAD 2021", Unnamed);
                wizard.setSelectedARSAplicationsList(all.Where(p => names.Contains(p.Name)).ToList());
                wizard.SetCreateShortcut("cad");
                Assert.False(wizard.ExecuteCreation());
            }
            ProfileWizardControl unnamedCopy = Choose("AutoCAD 2021", Unnamed);
            unnamedCopy.setSelectedARSAplicationsList(all.Where(p => p.Name == "roads").ToList());
            // A new profile with an empty name must be refused as well.
            unnamedCopy.setNewProfile("");
            unnamedCopy.SetCreateShortcut("cad");
            Assert.False(unnamedCopy.ExecuteCreation());
            // Nothing was written: still one profile, its values as installed, and no shortcut on
            // the desktop.
            using (RegistryKey profiles = Registry.CurrentUser.OpenSubKey(AcadProfiles))
                Assert.Single(profiles.GetSubKeyNames());
            Assert.Equal(@"C:\A", Get(Registry.CurrentUser, AcadProfiles + Unnamed + @"\General", "ACAD"));
            Assert.Equal(@"C:\T;", Get(Registry.CurrentUser, AcadProfiles + Unnamed + @"\Variables", "TRUSTEDPATHS"));
            Assert.Empty(Directory.GetFiles(Desktop));
        }

        [Fact]
        public void FoldersAlreadyThereAreKeptAndTrustedPathsFollowsItsStyleOrIsStartedWithSecureLoadKept()
        {
            InstallAcad();
            InstallPackage("roads");
            // p already holds the package folder in other case and without the trailing backslash,
            // plus the second folder exactly.
            Set(Registry.CurrentUser, AcadProfiles + @"p\General", "ACAD", @"C:\A;C:\Roads;c:\common\stars\");
            Set(Registry.CurrentUser, AcadProfiles + @"p\Variables", "TRUSTEDPATHS", @"C:\T");
            Set(Registry.CurrentUser, AcadProfiles + @"q\Variables", "SECURELOAD", "1");
            Assert.True(Choose("AutoCAD 2021", "p").ExecuteCreation());
            Assert.True(Choose("AutoCAD 2021", "q").ExecuteCreation());
            // Entries match regardless of case and trailing backslash, so nothing is appended;
            // existing entries are kept, lower-cased.
            Assert.Equal(@"c:\a;c:\roads;c:\common\stars\", Get(Registry.CurrentUser, AcadProfiles + @"p\General", "ACAD"));
            // Without a trailing semicolon the folder is appended with none after it; only
            // c:\roads\ is trusted, not c:\common\stars\.
            Assert.Equal(@"c:\t;c:\roads\", Get(Registry.CurrentUser, AcadProfiles + @"p\Variables", "TRUSTEDPATHS"));
            Assert.Equal("1", Get(Registry.CurrentUser, AcadProfiles + @"q\Variables", "SECURELOAD"));
            // q had no TRUSTEDPATHS, so the value is created beginning with a separator, and
            // SECURELOAD stays 1.
            Assert.Equal(@";c:\roads\", Get(Registry.CurrentUser, AcadProfiles + @"q\Variables", "TRUSTEDPATHS"));
        }
    }
}

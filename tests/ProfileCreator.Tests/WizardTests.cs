/*
 * Drives frmMain page by page the way a user would, with btNext advancing and lbTitle showing each
 * page's message (3024 welcome, 3027 hosts, 3031 profiles). The tests cover the captions on each
 * page, the hosts and their profiles, and which package selections let Next on. They also cover
 * keys typed into the new profile name box, the summary text, a Finish run twice on the same
 * profile, and Back and Cancel. Hosts, profiles and packages come from Sandbox's registry helpers
 * before the form is created.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ProfileCreator.Tests
{
    /// <summary>The jobs as a user runs them through frmMain, shown under Xvfb.</summary>
    public class WizardTests : Sandbox
    {
        /// <summary>
        /// Sorted display texts, so the assertions do not depend on the order in which hosts,
        /// profiles or packages are listed.
        /// </summary>
        private static string[] Items(ListBox list)
        {
            return list.Items.Cast<object>().Select(item => item.ToString()).OrderBy(text => text).ToArray();
        }

        [Fact]
        public void StartShowsEveryCaptionAndThePictureFromTheWizardsFiles()
        {
            using (frmMain form = new frmMain())
            {
                form.Show();
                Assert.Equal(ProfileUtility.GetMsg((uint)ARSString.PROFGEN_TITLE), form.Text);
                string[,] captions =
                {
                    { "btBack", "PROFGEN_BACK" }, { "btNext", "PROFGEN_NEXT" }, { "btCancel", "PROFGEN_CANCEL" },
                    { "lbDobrodosli", "PROFGEN_WELCOME" }, { "lbNaprijed", "PROFGEN_CLICKNEXT" },
                    { "lbAutocad", "PROFGEN_SELECTAUTODESKAPP" }, { "lbOdabirAplikacije", "PROFGEN_SELECTAPPTOALL" },
                    { "lbOdabirProfila", "PROFGEN_EXISTINGPROFILES" }, { "rbtPostojeci", "PROFGEN_EXISTINGPROFILE" },
                    { "rbtNovi", "PROFGEN_NEWPROFILE" }, { "gbProfil", "PROFGEN_PROFILES" },
                    { "lbZavrsi", "PROFGEN_CLICKFINISH" }, { "cbShortcut", "PROFGEN_CREATEDESKTOPSHORTCUT" },
                    { "lbShortcut", "PROFGEN_SHORTCUTNAME" }
                };
                for (int i = 0; i < captions.GetLength(0); i++)
                {
                    // Enum.Parse turns the member name into its id, so each row proves that the
                    // message file has a non-empty caption and that the control shows it.
                    uint id = (uint)(ARSString)Enum.Parse(typeof(ARSString), captions[i, 1]);
                    Assert.NotEqual("", ProfileUtility.GetMsg(id));
                    Assert.Equal(ProfileUtility.GetMsg(id), Find<Control>(form, captions[i, 0]).Text);
                }
                // The welcome title, 3024, is not among the ARSString members.
                Assert.Equal(ProfileUtility.GetMsg(3024), Find<Label>(form, "lbTitle").Text);
                Assert.NotNull(Find<PictureBox>(form, "pictureBox1").Image);
            }
        }

        [Fact]
        public void CadProgramPageListsEachHostWithItsProfiles()
        {
            InstallAcad();
            Set(Registry.CurrentUser, AcadProfiles + "arch", "IsPureAcadProfile", 0);
            // A host under Wow6432Node is listed as 32-bit, and its R is the whole part of the
            // release key, R19.1 giving 19.
            Set(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\Autodesk\AutoCAD\R19.1\ACAD-D001:409", "ProductName", "AutoCAD 2014", "AcadLocation", @"C:\Acad2014");
            // Profiles are read per host from the current user's key for that release and product.
            Set(Registry.CurrentUser, @"Software\Autodesk\AutoCAD\R19.1\ACAD-D001:409\Profiles\old", "IsPureAcadProfile", 1);
            InstallBricsCad();
            using (frmMain form = new frmMain())
            {
                form.Show();
                Click(form, "btNext");
                Assert.Equal(ProfileUtility.GetMsg(3027), Find<Label>(form, "lbTitle").Text);
                ListBox hosts = Find<ListBox>(form, "lsbAutodeskApp");
                // Each item shows the product name followed by its bitness in brackets.
                Assert.Equal(new[] { "AutoCAD 2014 (32bit)", "AutoCAD 2021 (64bit)", "Bricscad V20 - 20.2.06 (64bit)" }, Items(hosts));
                string[][] profiles = { new[] { "old" }, new[] { Unnamed, "arch" }, new[] { "default" } };
                int[] rs = { 19, 24, 20 };
                foreach (HostCADApplication host in hosts.Items.Cast<HostCADApplication>().ToList())
                {
                    int i = Array.IndexOf(new[] { "AutoCAD 2014", "AutoCAD 2021", "Bricscad V20 - 20.2.06" }, host.Name);
                    // Selecting a host refills the profile list with that host's profiles only.
                    hosts.SelectedItem = host;
                    Assert.Equal(rs[i], host.R);
                    Assert.Equal(profiles[i].OrderBy(p => p), Items(Find<ListBox>(form, "lsbProfiles")));
                }
            }
        }

        [Fact]
        public void AddOnPageOffersFittingPackagesAndNextOnlyForOneLanguageAndVersion()
        {
            InstallAcad();
            InstallPackage("roads");
            InstallPackage("pipes");
            InstallPackage("ceste", language: "hr");
            InstallPackage("bridges", version: "7.1");
            // Version 6.1 is never listed; plain carries an empty language.
            InstallPackage("old", version: "6.1");
            InstallPackage("plain", language: "");
            using (frmMain form = new frmMain())
            {
                form.Show();
                Click(form, "btNext", 2);
                ListBox packages = Find<ListBox>(form, "lsbARSApp");
                Assert.Equal(new[] { "bridges (64bit)", "ceste (64bit)", "pipes (64bit)", "plain (64bit)", "roads (64bit)" }, Items(packages));
                Func<string, int> index = name => packages.FindStringExact(name + " (64bit)");
                // The package without a language goes first, as the registry may list it.
                object plain = packages.Items[index("plain")];
                packages.Items.Remove(plain);
                packages.Items.Insert(0, plain);
                Button next = Find<Button>(form, "btNext");
                string[][] choices = { new[] { "roads", "pipes" }, new[] { "roads", "ceste" }, new[] { "roads", "bridges" }, new[] { "plain", "roads" }, new string[0] };
                // Next is on only for a non-empty selection sharing one language and one version;
                // an empty language does not match the others.
                bool[] nextEnabled = { true, false, false, false, false };
                for (int i = 0; i < choices.Length; i++)
                {
                    packages.ClearSelected();
                    foreach (string name in choices[i])
                        packages.SetSelected(index(name), true);
                    Assert.Equal(nextEnabled[i], next.Enabled);
                }
                // The loop ended with nothing selected; a mismatched pair is now chosen, and
                // leaving and returning to the page must not turn Next back on.
                foreach (string name in choices[1])
                    packages.SetSelected(index(name), true);
                Click(form, "btBack");
                Click(form, "btNext");
                Assert.False(next.Enabled);
            }
        }

        [Fact]
        public void ProfilePageKeepsNextOffWithoutProfilesAndRefusesSpacesInANewName()
        {
            // Only the machine key is set, so this host has no profiles, and Next stays off on the
            // profile page.
            Set(Registry.LocalMachine, Acad, "ProductName", "AutoCAD 2021", "AcadLocation", @"C:\Acad");
            InstallPackage("roads");
            using (frmMain form = new frmMain())
            {
                form.Show();
                Click(form, "btNext", 3);
                Assert.Equal(ProfileUtility.GetMsg(3031), Find<Label>(form, "lbTitle").Text);
                Assert.False(Find<Button>(form, "btNext").Enabled);

                KeyEventArgs space = new KeyEventArgs(Keys.Space);
                // OnKeyDown is protected, so it is called through reflection; the box's key
                // handling must suppress a space.
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(Find<TextBox>(form, "txtNoviProfilNaziv"), new object[] { space });
                Assert.True(space.SuppressKeyPress);
            }
        }

        [Fact]
        public void SummaryPageShowsTheChoicesAndADefaultShortcutName()
        {
            InstallAcad();
            InstallPackage("roads");
            using (frmMain form = new frmMain())
            {
                form.Show();
                // Four clicks reach the summary with the first host, the unnamed profile and roads
                // chosen without any input.
                Click(form, "btNext", 4);
                // Three blocks, host, profile and packages, each a caption and value framed by
                // lines of 78 dashes.
                string line = new string('-', 78);
                Assert.Equal(line + NL + ProfileUtility.GetMsg(3041) + NL + "AutoCAD 2021" + NL + line + NL + line + NL
                    + ProfileUtility.GetMsg(3042) + NL + Unnamed + NL + line + NL + line + NL
                    + ProfileUtility.GetMsg(3046) + NL + "roads" + NL + line, Find<TextBox>(form, "txtResume").Text);
                // The default shortcut name joins the host and "unnamed profile" with " - ".
                Assert.Equal("AutoCAD 2021 - unnamed profile", Find<TextBox>(form, "txtShortcut").Text);
                // On the last page Next is captioned as Finish.
                Assert.Equal(ProfileUtility.GetMsg((uint)ARSString.PROFGEN_FINISH), Find<Button>(form, "btNext").Text);
            }
        }

        [Fact]
        public void FinishOnAnExistingProfileAddsEachFolderOnceEvenWhenRunTwice()
        {
            InstallAcad();
            InstallPackage("roads");
            for (int run = 0; run < 2; run++)
                using (frmMain form = new frmMain())
                {
                    form.Show();
                    // The fifth click is Finish.
                    Click(form, "btNext", 5);
                    // Both runs give the same values: folders already present are not added again,
                    // and TRUSTEDPATHS keeps its trailing semicolon after the new folder.
                    Assert.Equal(@"c:\a;c:\roads\;c:\common\stars\", Get(Registry.CurrentUser, AcadProfiles + Unnamed + @"\General", "ACAD"));
                    Assert.Equal(@"c:\t;c:\roads\;", Get(Registry.CurrentUser, AcadProfiles + Unnamed + @"\Variables", "TRUSTEDPATHS"));
                }
        }

        [Fact]
        public void BackReturnsAPageAndReenablesNextAndCancelCloses()
        {
            Set(Registry.LocalMachine, Acad, "ProductName", "AutoCAD 2021", "AcadLocation", @"C:\Acad");
            using (frmMain form = new frmMain())
            {
                form.Show();
                // The add-on page has no packages to pick, so Next is off.
                Click(form, "btNext", 2);
                Button next = Find<Button>(form, "btNext");
                Assert.False(next.Enabled);
                Click(form, "btBack");
                // Back leaves that page and turns Next on again for the host page.
                Assert.True(next.Enabled);
                Assert.Equal(ProfileUtility.GetMsg(3027), Find<Label>(form, "lbTitle").Text);
                Click(form, "btBack");
                // On the welcome page Back is off, and Cancel hides the form.
                Assert.False(Find<Button>(form, "btBack").Enabled);
                Click(form, "btCancel");
                Assert.False(form.Visible);
            }
        }
    }
}

/*
 * A five-page wizard built on a tab control whose tab headers are hidden, so pages change only
 * through the Next and Back buttons. The user picks a host CAD application, then one or more
 * add-on applications, then an existing profile or a new profile name, then whether to create a
 * desktop shortcut. Each choice is pushed into the shared m_profileWizard as soon as it changes,
 * and that object also supplies page titles and the summary text. On the last page Finish stores
 * the shortcut choice, runs ExecuteCreation and exits. Choosing a host application refills the
 * add-on and profile lists and clears the wizard's add-on selection, so later pages always depend
 * on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace ProfileCreator
{
    public partial class frmMain : Form
    {

        public frmMain()
        {
            InitializeComponent();
        }

        #region Initialize

        /// <summary>
        /// Flat-button appearance with a one-pixel item height hides the tab strip. All captions
        /// come from ProfileUtility.GetMsg, and any exception during setup is shown in a message
        /// box instead of ending the program.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                tabWizard.Appearance = TabAppearance.FlatButtons;
                tabWizard.ItemSize = new Size(0, 1);
                tabWizard.SizeMode = TabSizeMode.Fixed;
                lbTitle.BackColor = Color.Transparent;
                lbTitle.Refresh();

                this.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_TITLE);
                btBack.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_BACK);
                btBack.Enabled = false;
                btNext.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_NEXT);
                btCancel.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_CANCEL);
                lbTitle.Text = m_profileWizard.GetPageTitle(tabWizard.SelectedIndex);

                lbDobrodosli.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_WELCOME);
                lbNaprijed.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_CLICKNEXT);

                lbAutocad.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_SELECTAUTODESKAPP);
                lbOdabirAplikacije.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_SELECTAPPTOALL);

                lbOdabirProfila.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_EXISTINGPROFILES);
                rbtPostojeci.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_EXISTINGPROFILE);
                rbtNovi.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_NEWPROFILE);
                gbProfil.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_PROFILES);
                txtNoviProfilNaziv.Enabled = false;

                lbZavrsi.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_CLICKFINISH);
                cbShortcut.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_CREATEDESKTOPSHORTCUT);
                lbShortcut.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_SHORTCUTNAME);
                txtShortcut.Enabled = false;
                // Checking the box raises cbShortcut_CheckedChanged, which calls
                // SaveShortcutStatus and enables txtShortcut again, so the line above only matters
                // if the box is already checked.
                cbShortcut.Checked = true;

                rbtPostojeci.Select();

                // This runs last because selecting the first host application fills the add-on and
                // profile lists through their handlers.
                InitAutodeskApplicationList();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

        }

        #endregion

        #region  Button events

        private void btCancel_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// On the last page the button acts as Finish. SaveShortcutStatus runs first so that the
        /// wizard receives the text currently in txtShortcut, since no handler on that box pushes
        /// its text as it is edited.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            if (tabWizard.SelectedIndex == tabWizard.TabCount - 1)
            {
                SaveShortcutStatus();

                m_profileWizard.ExecuteCreation();

                Application.Exit();
            }

            if (tabWizard.SelectedIndex < tabWizard.TabCount - 1)
            {
                tabWizard.SelectedIndex++;
            }

            lbTitle.Text = m_profileWizard.GetPageTitle(tabWizard.SelectedIndex);
            btBack.Enabled = true;

            if (tabWizard.SelectedIndex == (tabWizard.TabCount - 1))
            {
                btNext.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_FINISH);
            }

            m_profileWizard.GetSelecterArsApplicationsCount();
            // Page indices match the tab order: 2 is add-on selection, 3 is profile choice and 4
            // is the summary. On the add-on page Next follows the same rule as a change of the
            // selection does.
            if (tabWizard.SelectedIndex == 2)
            {
                lsbARSApp_SelectedIndexChanged(lsbARSApp, EventArgs.Empty);
            }
            else
            {
                btNext.Enabled = true;
            }

            // The profile page blocks Next when the chosen host application has no profiles.
            if (tabWizard.SelectedIndex == 3 && lsbProfiles.Items.Count < 1)
            {
                btNext.Enabled = false;
            }

            // Entering the summary page rebuilds the default shortcut name, replacing any name
            // typed on an earlier visit.
            if (tabWizard.SelectedIndex == 4)
            {
                createDefaultShortcutName();
                txtResume.Text = m_profileWizard.GetResume();
            }
        }

        /// <summary>
        /// Going back always leaves the last page, so the caption returns to Next and the button is
        /// re-enabled without repeating the add-on check.
        /// </summary>
        private void btBack_Click(object sender, EventArgs e)
        {
            if (tabWizard.SelectedIndex > 0)
            {
                tabWizard.SelectedIndex--;
            }

            lbTitle.Text = m_profileWizard.GetPageTitle(tabWizard.SelectedIndex);
            if (tabWizard.SelectedIndex == 0)
            {
                btBack.Enabled = false;
            }

            btNext.Text = ProfileUtility.GetMsg((uint)ARSString.PROFGEN_NEXT);
            btNext.Enabled = true;
        }

        #endregion

        #region Wizard logic

        /// <summary>
        /// If the list stays empty, nothing is selected and the add-on and profile lists are never
        /// filled.
        /// </summary>
        private void InitAutodeskApplicationList()
        {
            foreach (HostCADApplication acadApp in m_profileWizard.getAutodeskApplicationsList())
            {
                lsbAutodeskApp.Items.Add(acadApp);
            }

            if (lsbAutodeskApp.Items.Count > 0)
            {
                lsbAutodeskApp.SelectedIndex = 0;
            }
        }

        private void lsbAutodeskApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            HostCADApplication selectedAutodeskApplication = (HostCADApplication)lsbAutodeskApp.SelectedItem;

            List<ArsApplicationInfo> availableARSApplications = m_profileWizard.GetAvailableArsApplications(selectedAutodeskApplication);

            // Both the list and the wizard's stored selection are cleared so add-ons of the
            // previous host application do not carry over. Selecting index 0 below raises
            // lsbARSApp_SelectedIndexChanged, which stores that first item again.
            lsbARSApp.Items.Clear();
            m_profileWizard.ClearSelectedArsAplicationList();

            foreach (ArsApplicationInfo arsApp in availableARSApplications)
            {
                lsbARSApp.Items.Add(arsApp);
            }

            if (lsbARSApp.Items.Count > 0)
            {
                lsbARSApp.SelectedIndex = 0;
            }


            // Selecting the first profile raises lsbProfiles_SelectedIndexChanged, which pushes it
            // to the wizard.
            lsbProfiles.Items.Clear();
            foreach (CADProfile profile in selectedAutodeskApplication.Profiles)
            {
                lsbProfiles.Items.Add(profile);
            }

            if (lsbProfiles.Items.Count > 0)
            {
                lsbProfiles.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The list allows extended multi-selection, so every selected item is copied into a new
        /// list and handed to the wizard. Next is enabled only for a non-empty selection whose
        /// items share one language and one version. For example, two items both with language "hr"
        /// and version "1.0" enable it; if the second has language "en", the loop stops with
        /// langFlag set and Next is disabled.
        /// </summary>
        private void lsbARSApp_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<ArsApplicationInfo> selectedArsApplications = new List<ArsApplicationInfo>();
            for (int i = 0; i < lsbARSApp.SelectedItems.Count; i++)
            {
                selectedArsApplications.Add((ArsApplicationInfo)lsbARSApp.SelectedItems[i]);
            }
            m_profileWizard.setSelectedARSAplicationsList(selectedArsApplications);

            //Provjera da li sve ARS aplikacije koje ce biti dodane su iste verzije i jezika -> ako je tako enable-ati btNext

            bool langFlag = false;
            bool verFlag = false;
            string firstLanguage = null;
            string firstVersion = "";
            foreach (ArsApplicationInfo ai in selectedArsApplications)
            {
                if (firstLanguage == null)
                {
                    firstLanguage = ai.Language;
                }
                else if (ai.Language != firstLanguage)
                {
                    langFlag = true;
                    break;
                }

                if (firstVersion == "")
                {
                    firstVersion = ai.ArsVersion;
                }
                else if (ai.ArsVersion != firstVersion)
                {
                    verFlag = true;
                    break;
                }
            }

            if (selectedArsApplications.Count == 0 || langFlag || verFlag)
            {
                btNext.Enabled = false;
            }
            else
            {
                btNext.Enabled = true;
            }
        }

        private void lsbProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            saveSelectedProfile();
        }

        /// <summary>
        /// Called on list selection, on both radio changes and on every edit of the new-profile
        /// name, so the wizard always holds the latest choice. With no profiles it returns without
        /// touching the wizard.
        /// </summary>
        private void saveSelectedProfile( )
        {
            if (lsbProfiles.Items.Count < 1)
            {
                return;
            }

            CADProfile profile = (CADProfile)lsbProfiles.SelectedItem;

            m_profileWizard.setSelectedProfile(profile);

            if (rbtNovi.Checked == true)
            {
                m_profileWizard.setNewProfile(txtNoviProfilNaziv.Text);
            }
            else
            {
                m_profileWizard.setOldProfile();
            }
        }

        private void createDefaultShortcutName()
        {
            // Angle brackets are stripped from the profile name, e.g. "<abc>" becomes "abc",
            // giving a shortcut text such as "HostName - abc".
            string shorName  = m_profileWizard.getProfileName();

            var index = shorName.IndexOf("<");
  
            // Remove each occurrence.
            while (index != -1)
            {
                shorName = shorName.Remove(index, 1);
                index = shorName.IndexOf("<");
            }

            index = shorName.IndexOf(">");
            // Remove each occurrence.
            while (index != -1)
            {
                shorName = shorName.Remove(index, 1);
                index = shorName.IndexOf(">");
            }

            // Without a selected host application txtShortcut keeps its previous text.
            if (m_profileWizard.getSelectedAutodeskApplication() != null)
            {
                txtShortcut.Text = m_profileWizard.getSelectedAutodeskApplication().Name + " - " + shorName;
            }
        }

        /// <summary>
        /// CheckedChanged fires both when a button becomes checked and when it becomes unchecked,
        /// and these handlers do not read Checked, so each change runs both of them.
        /// </summary>
        private void rbtNovi_CheckedChanged(object sender, EventArgs e)
        {
            txtNoviProfilNaziv.Enabled = true;
            saveSelectedProfile();
        }

        private void rbtPostojeci_CheckedChanged(object sender, EventArgs e)
        {
            txtNoviProfilNaziv.Enabled = false;
            saveSelectedProfile();
        }
        #endregion

        #region Shortcut choices

        private void cbShortcut_CheckedChanged(object sender, EventArgs e)
        {
            SaveShortcutStatus();
        }

        /// <summary>
        /// The shortcut name passed is whatever txtShortcut holds at the moment of the call.
        /// </summary>
        private void SaveShortcutStatus()
        {
            if (cbShortcut.Checked)
            {
                txtShortcut.Enabled = true;
                m_profileWizard.SetCreateShortcut(txtShortcut.Text);
            }
            else
            {
                txtShortcut.Enabled = false;
                m_profileWizard.SetDoNotCreateShortcut();
            }
        }
        #endregion

        private void txtNoviProfilNaziv_TextChanged(object sender, EventArgs e)
        {
            saveSelectedProfile();
        }

        /// <summary>
        /// Suppressing the Space key keeps spaces from being typed into a new profile name.
        /// </summary>
        private void txtNoviProfilNaziv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
                {  e.SuppressKeyPress = true; }
        }

    }
}

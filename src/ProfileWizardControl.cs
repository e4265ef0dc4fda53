using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace ProfileCreator
{
    class ProfileWizardControl
    {
        private List<HostCADApplication> m_AutodeskAplicationsList = new List<HostCADApplication>(); //will contain all the autodesk aplications that could be found on the machine
        private HostCADApplication m_SelectedAutodeskApp = null; //The selected autodesk application
        private List<ArsApplicationInfo> m_ArsApplicationList = new List<ArsApplicationInfo>(); //A list of all ArsApplications that could be found on the machine
        private List<ArsApplicationInfo> m_SelectedArsApplicationList = null; //A list of the ARS Application that should be added on the new/existing profile.
        private CADProfile m_SelectedProfile = null; //The profile that will be used
        private bool m_isNewProfile = false; //True if the new profile option is selected
        private String m_strNewProfileName = ""; //Only used if m_isNewProfile = true.
        private bool m_bCreateShortcut = false; //True if a desktop shortcut should be created
        private String m_strShortcutName = ""; //Only used if m_bCreateShortcut = true.

        public ProfileWizardControl()
        {
            //Initialize a list of available ARS Aplicaitons
            ProfileUtility.GetZalnoVoApplications(ref m_ArsApplicationList);
            //Initialize a list of available autodesk aplications
            ProfileUtility.GetAutodeskApplications(ref m_AutodeskAplicationsList);
            // Bricsys hosts are appended to the same list as the Autodesk ones, so the host list
            // holds both kinds.
            ProfileUtility.GetBricsysApplications(ref m_AutodeskAplicationsList);
        }

        public String GetPageTitle(int nPageIndex)
        {
            // Page indexes 0 to 4 follow frmMain's tabs: welcome, host, add-ons, old or new
            // profile, summary. Any other index gets an empty title.
            switch (nPageIndex)
            {
                case 0: //WELCOME
                    return ProfileUtility.GetMsg(3024);
                case 1: //CAD APP
                    return ProfileUtility.GetMsg(3027);
                case 2: //ARS Applications
                    return ProfileUtility.GetMsg(3029);
                case 3: //OLD/NEW PROFILE
                    return ProfileUtility.GetMsg(3031);
                case 4: //APPLY CHANGES
                    return ProfileUtility.GetMsg(3037);
            }

            return "";
        }

        public List<ArsApplicationInfo> GetAvailableArsApplications(HostCADApplication SelectedAutodeskApplication)
        {
            //Remove all the list items that cannot be run inrtnally on the selected aplication
            List<ArsApplicationInfo> availableARSApplicationsList = new List<ArsApplicationInfo>();

            if (SelectedAutodeskApplication == null)
                return availableARSApplicationsList;

            // Picking the host here also stores it as the wizard's selected host, which GetResume
            // and ExecuteCreation use later.
            m_SelectedAutodeskApp = SelectedAutodeskApplication;

            // An add-on is offered only if its major version is at least 7 and its bitness and R
            // value both equal the selected host's. For example, a 64-bit add-on never appears for
            // a 32-bit host.
            foreach (ArsApplicationInfo info in m_ArsApplicationList)
                if (info.GetMajorVersion() >= 7 &&
                    m_SelectedAutodeskApp != null &&
                    m_SelectedAutodeskApp.Is64bit == info.Is64bit &&
                    info.R == m_SelectedAutodeskApp.R)
                    availableARSApplicationsList.Add(info);

            return availableARSApplicationsList;
        }

        public void setSelectedARSAplicationsList(List<ArsApplicationInfo> selectedARSApps)
        {
            m_SelectedArsApplicationList = selectedARSApps;
        }

        public int GetSelecterArsApplicationsCount()
        {
            if (m_SelectedArsApplicationList != null)
                return m_SelectedArsApplicationList.Count;

            return 0;
        }

        public void ClearSelectedArsAplicationList()
        {
            // This empties the list object the caller passed in, not a copy, so the caller's own
            // list is cleared too.
            if (m_SelectedArsApplicationList != null)
                m_SelectedArsApplicationList.Clear();
        }   
        
        public void setSelectedProfile(CADProfile selectedProfile)
        {
            m_SelectedProfile = selectedProfile;
        }

        public void setOldProfile()
        {
            m_isNewProfile = false;
        }

        public void setNewProfile(String strNewProfileName)
        {
            m_isNewProfile = true;
            m_strNewProfileName = strNewProfileName;
        }

        public String getProfileName()
        {
            // A new profile takes the name the user typed. Otherwise the chosen profile's name is
            // used, or an empty string if none is chosen.
            if (m_isNewProfile)
                return m_strNewProfileName;
            else if (m_SelectedProfile != null)
                return m_SelectedProfile.Name;
            else
                return "";
        }

        public List<HostCADApplication> getAutodeskApplicationsList()
        {
            return m_AutodeskAplicationsList;
        }

        public HostCADApplication getSelectedAutodeskApplication()
        {
            return m_SelectedAutodeskApp;
        }

        public String GetResume()
        {
            if (m_SelectedAutodeskApp == null)
                return "";

            String strResume = "";

            string strHeader = "------------------------------------------------------------------------------";

            strResume = strHeader + Environment.NewLine + ProfileUtility.GetMsg(3041) + Environment.NewLine + m_SelectedAutodeskApp.Name + Environment.NewLine;
            strResume += strHeader + Environment.NewLine + strHeader + Environment.NewLine;

            if (m_isNewProfile)
            {
                // Both summary branches read m_SelectedProfile.Name, so a profile must be chosen
                // before the summary is built, even for a new profile, where it serves as the
                // source.
                strResume += ProfileUtility.GetMsg(3043) + Environment.NewLine + ProfileUtility.GetMsg(3044) + " " + m_SelectedProfile.Name + Environment.NewLine;
                strResume += ProfileUtility.GetMsg(3045) + " " + m_strNewProfileName + Environment.NewLine;
            }
            else
                strResume += ProfileUtility.GetMsg(3042) + Environment.NewLine + m_SelectedProfile.Name + Environment.NewLine;
            
            strResume += strHeader + Environment.NewLine + strHeader + Environment.NewLine;

            //get all the apps names into a string
            String strAllArsApps = ProfileUtility.GetMsg(3046) + Environment.NewLine;

            // The add-on list must have been set through setSelectedARSAplicationsList before this
            // point. Until then it is null, and only the host check above guards this method.
            foreach (ArsApplicationInfo info in m_SelectedArsApplicationList)
                strAllArsApps += info.Name + Environment.NewLine;

            strAllArsApps = strAllArsApps + strHeader;

            return strResume + strAllArsApps;
        }

        public void SetCreateShortcut(String strShortcutName)
        {
            m_bCreateShortcut = true;
            // The name is kept even after SetDoNotCreateShortcut, but it is only read while
            // m_bCreateShortcut is true.
            m_strShortcutName = strShortcutName;
        }

        public void SetDoNotCreateShortcut()
        {
            m_bCreateShortcut = false;
        }

        public bool ExecuteCreation()
        {
            bool bResult = true;

            if (m_isNewProfile)
                bResult = ProfileUtility.AddArsAppsInNewProfile(m_SelectedArsApplicationList, m_SelectedProfile, m_strNewProfileName);
            else
                bResult = ProfileUtility.AddArsAppsInExistingProfile(m_SelectedArsApplicationList, m_SelectedProfile);

            // Nothing after the profile update runs when it fails, so no shortcut is created for a
            // profile that was not changed.
            if (!bResult)
                return false;

            //get the custom profile
            CADProfile createdProfile;
            // A new profile is read back by name from the selected host so the shortcut points at
            // the profile just written; an existing profile is reused as is. If the read returns
            // null, no shortcut is made, yet the method still reports success.
            if (m_isNewProfile)
                createdProfile = ProfileUtility.ReadCADProfile(m_SelectedAutodeskApp, m_strNewProfileName);
            else
                createdProfile = m_SelectedProfile;

            //create the shortcut
            if (m_bCreateShortcut && createdProfile != null)
            {
                //get an icon
                String strIconPath = "";
                // The first selected add-on whose install folder holds the icon file wins.
                // InstallPath is joined without a separator, so it must already end in one. If no
                // file is found, the shortcut gets an empty icon path.
                foreach (ArsApplicationInfo info in m_SelectedArsApplicationList)
                {
                    String strTempIconPath = info.InstallPath + "Urbano.ico";

                    if (System.IO.File.Exists(strTempIconPath))
                    {
                        strIconPath = strTempIconPath;
                        break;
                    }
                }

                ProfileUtility.CreateDesktopShortCut(m_strShortcutName, createdProfile, strIconPath);
            }

            return true;
        }
    }
}

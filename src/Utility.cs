/*
 * Finds installed CAD hosts and add-on packages in the registry, and edits the hosts' user
 * profiles so the packages' folders are on their search paths. GetAutodeskApplications and
 * GetBricsysApplications walk HKLM version and product keys, build a HostCADApplication for each
 * product subkey that has the needed values, and fill its Profiles from the matching Profiles key
 * under HKCU. GetZalnoVoApplications builds an ArsApplicationInfo for each InstSettings subkey.
 * Each scan reads the Wow6432Node view first when SysUtility.IsOS64Bit returns true, then the
 * plain SOFTWARE key, appending to the caller's list. The Add methods take packages and a
 * CADProfile, refuse mismatched sets, and append folders to the profile's path values, while
 * CreateDesktopShortCut writes a .lnk that starts the host with that profile.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.Win32;

namespace ProfileCreator
{
    /// <summary>
    /// Holds one package's settings, as filled by ReadArsApp. InstallPath and CommonFilesFolder
    /// hold lowercased text, and IsFoundIn compares them case-sensitively against lowercased
    /// profile values, so setting them in other case makes the match miss.
    /// </summary>
    public class ArsApplicationInfo
    {
        public string AcadVersion
        {
            get { return _AcadVersion; }
            set { _AcadVersion = value; }
        }
        private string _AcadVersion = "";

        /// <summary>
        /// Set from the package key's R value. AddArsAppsInExistingProfile compares it for equality
        /// between packages and with the host's R.
        /// </summary>
        public int R
        {
            get { return _R; }
            set { _R = value; }
        }
        private int _R = 0;

        public string InstallPath
        {
            get { return _installPath; }
            set { _installPath = value; }
        }
        private string _installPath = "";

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = "";

        /// <summary>
        /// Not read from the package key: GetZalnoVoApplications sets it according to the registry
        /// view the package was found in.
        /// </summary>
        public bool Is64bit
        {
            get { return _is64bit; }
            set { _is64bit = value; }
        }
        private bool _is64bit = false;

        public bool IsBricsCADApp
        {
            get { return _isBricsCADApp; }
            set { _isBricsCADApp = value; }
        }
        private bool _isBricsCADApp = false;

        public override string ToString()
        {
            return Name + (Is64bit ? " (64bit)" : " (32bit)");
        }

        /// <summary>
        /// Takes the text before the first dot of ArsVersion, so "6.1" gives 6. An empty or
        /// non-numeric first part makes Convert.ToInt32 throw, and that is swallowed, so 0 means no
        /// usable major number. An empty ArsVersion splits to [""] and also gives 0.
        /// </summary>
        public int GetMajorVersion()
        {
            int resultMajor = 0;
            try
            {
                string[] splits = _ArsVersion.Split('.');
                if ((splits != null) && (splits.Length > 0))
                {
                    resultMajor = Convert.ToInt32(splits[0]);
                }
            }
            catch
            {
                ;
            }

            return resultMajor;
        }
        
        public string ArsVersion
        {
            get { return _ArsVersion; }
            set { _ArsVersion = value; }
        }
        private string _ArsVersion = "";

        public string CommonFilesFolder
        {
            get { return _CommonFilesFolder; }
            set { _CommonFilesFolder = value; }
        }
        private string _CommonFilesFolder = "";

        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        private string _Language = "";
    }

    /// <summary>
    /// One installed host product found under HKLM. FullRegistryPath holds RegistryKey.Name, which
    /// starts with the hive name. Profiles is filled by GetAcadApplication or
    /// GetBricsCADApplication at scan time and is not refreshed here.
    /// </summary>
    public class HostCADApplication
    {
        /// <summary>
        /// Selects the Bricsys prefix in GetProfileRegistryPath and the Config\SRCHPATH branch in
        /// AddArsAppsInExistingProfile.
        /// </summary>
        public bool IsBricsCAD
        {
            get { return _isBricsCAD; }
            set { _isBricsCAD = value; }
        }
        private bool _isBricsCAD = false;
  
        public override string ToString()
        {
            return Name + (Is64bit ? " (64bit)" : " (32bit)");
        }

        public string FullRegistryPath
        {
            get { return _fullRegistryPath; }
            set { _fullRegistryPath = value; }
        }
        private string _fullRegistryPath = "";

        public int R
        {
            get { return _R; }
            set { _R = value; }
        }
        private int _R = 0;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = "";

        public bool Is64bit
        {
            get { return _is64bit; }
            set { _is64bit = value; }
        }
        private bool _is64bit = false;

        /// <summary>
        /// Keeps only the last two segments of FullRegistryPath, so a Wow6432Node segment drops out
        /// and both registry views map to the same HKCU key. Example:
        /// HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Autodesk\AutoCAD\R15.0\UseAERO gives
        /// Software\Autodesk\AutoCAD\R15.0\UseAERO\Profiles\. Three or fewer segments give "",
        /// which the profile readers treat as no profiles. The trailing backslash lets callers
        /// append a profile name directly.
        /// </summary>
        public string GetProfileRegistryPath()
        {
            string result = "";
            if (!IsBricsCAD)
            {
                string[] splits = _fullRegistryPath.Split('\\');
                if ((splits != null) && (splits.Length > 3))
                {
                    string partialKey = splits[splits.Length - 2] + "\\" + splits[splits.Length - 1];
                    result = @"Software\Autodesk\AutoCAD\" + partialKey + "\\Profiles\\";
                }
            }
            else
            {
                string[] splits = _fullRegistryPath.Split('\\');
                if ((splits != null) && (splits.Length > 3))
                {
                    string partialKey = splits[splits.Length - 2] + "\\" + splits[splits.Length - 1];
                    result = @"Software\Bricsys\Bricscad\" + partialKey + "\\Profiles\\";
                }
            }
            return result;
        }

        public List<CADProfile> Profiles
        {
            get { return _profiles; }
            set { _profiles = value; }
        }
        private List<CADProfile> _profiles = new List<CADProfile>();
       
        public string InstallPath
        {
            get { return _installPath; }
            set { _installPath = value; }
        }
        private string _installPath = "";
    }

    /// <summary>
    /// One profile subkey under a host's Profiles key. FullRegistryPath is relative to
    /// HKEY_CURRENT_USER and ends with the profile name, for example
    /// Software\Autodesk\AutoCAD\R15.0\UseAERO\Profiles\Default. ApplicationOwner must be set
    /// before CreateDesktopShortCut or the Add methods dereference it.
    /// </summary>
    public class CADProfile
    {
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = "";

        public string FullRegistryPath
        {
            get { return _fullRegistryPath; }
            set { _fullRegistryPath = value; }
        }
        private string _fullRegistryPath = "";

        /// <summary>
        /// Cuts at the last backslash, so ...\Profiles\Default gives ...\Profiles. A path with no
        /// backslash, or with one only at index 0, gives "".
        /// </summary>
        public string GetRegistryPathWithoutProfileName()
        {
            string result = "";
            int n = _fullRegistryPath.LastIndexOf('\\');
            if (n > 0)
            {
                result = _fullRegistryPath.Substring(0, n);
            }
            return result;
        }

        public bool IsPureAcadProfile
        {
            get { return _isPureAcadProfile; }
            set { _isPureAcadProfile = value; }
        }
        /// <summary>
        /// Defaults to true. ReadAcadProfiles and ReadCADProfile set it to false when the profile
        /// key holds an IsPureAcadProfile value other than 1. When false, CreateDesktopShortCut may
        /// add a /ld argument for AecBase.dbx.
        /// </summary>
        private bool _isPureAcadProfile = true;

        public HostCADApplication ApplicationOwner
        {
            get { return _applicationOwner; }
            set { _applicationOwner = value; }
        }
        private HostCADApplication _applicationOwner = null;
       
        /// <summary>
        /// Makes CreateDesktopShortCut target bricscad.exe. ReadBricsCADProfiles sets it, and
        /// ReadCADProfile copies it from the host's IsBricsCAD.
        /// </summary>
        public bool IsBricsProfile
        {
            get { return _isBricsProfile; }
            set { _isBricsProfile = value; }
        }
        private bool _isBricsProfile = false;

        public override string ToString()
        {
            return Name;
        }
    }

    static class ProfileUtility
    {
        /// <summary>
        /// The first call anywhere loads the message file through MessageStorage.Instance, and a
        /// load failure ends the process at that point.
        /// </summary>
        public static string GetMsg(uint idMsg)
        {
            return MessageStorage.Instance.GetMsg((int)idMsg);
        }

        /// <summary>
        /// Writes &lt;Desktop&gt;\&lt;shortcutName&gt;.lnk through the Windows Script Host object
        /// model. The executable is profile.ApplicationOwner.InstallPath plus acad.exe, or plus
        /// bricscad.exe for a BricsCAD profile, and it is started with /p and the quoted profile
        /// name.
        /// </summary>
        public static void CreateDesktopShortCut(string shortcutName, CADProfile profile, string iconPath)
        {
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = null;

            string shortCutFileName = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            shortCutFileName += "\\";
            shortCutFileName += shortcutName;
            shortCutFileName += ".lnk";

            // Stays "" unless the profile is not pure and AecBase.dbx exists in the install
            // folder. In that case it becomes a /ld "<path>" argument placed before /p.
            string xrefPath = "";
            
            shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortCutFileName);
            string targetPath = "";
            if (!profile.IsBricsProfile)
            {
                if (profile.IsPureAcadProfile)
                {
                    targetPath = profile.ApplicationOwner.InstallPath + @"\acad.exe";
                }
                else
                {
                    targetPath = profile.ApplicationOwner.InstallPath + @"\acad.exe";
                    string pathToDbx = profile.ApplicationOwner.InstallPath + @"\AecBase.dbx";
                    // Checked when the shortcut is written. If AecBase.dbx is absent, a non-pure
                    // profile gets the same arguments as a pure one.
                    if (System.IO.File.Exists(pathToDbx))
                    {
                        xrefPath = String.Format("/ld \"{0}\"", pathToDbx);
                    }
                }
            }
            else
            {
                targetPath = profile.ApplicationOwner.InstallPath + @"\bricscad.exe";
            }

            shortcut.TargetPath = targetPath;
            // With no /ld part the arguments begin with a space, as in ' /p "Default"'. With it
            // they read '/ld "<install>\AecBase.dbx" /p "Default"'.
            shortcut.Arguments = String.Format("{0} /p \"{1}\"", xrefPath, profile.Name);

            // An empty iconPath leaves IconLocation unset.
            if (iconPath != "")
            {
                shortcut.IconLocation = iconPath;
            }
            shortcut.Description = shortcutName;
            // Only Save writes the .lnk file to disk.
            shortcut.Save();
        }

        /// <summary>
        /// Copies depth-first: first every value of sourceKey with its own RegistryValueKind, then
        /// each subkey, created under destinationKey and filled by the same call. destinationKey
        /// must be writable. Source subkeys are opened read-only, and each pair is closed once its
        /// subtree is done. Destination values with the same names are overwritten, and other
        /// destination values stay in place.
        /// </summary>
        private static void RecurseCopyKey(RegistryKey sourceKey, RegistryKey destinationKey)
        {
            foreach (String valueName in sourceKey.GetValueNames())
            {
                object objValue = sourceKey.GetValue(valueName);
                RegistryValueKind valKind = sourceKey.GetValueKind(valueName);
                destinationKey.SetValue(valueName, objValue, valKind);
            }
            foreach (String sourceSubKeyName in sourceKey.GetSubKeyNames())
            {
                RegistryKey sourceSubKey = sourceKey.OpenSubKey(sourceSubKeyName);
                RegistryKey destSubKey = destinationKey.CreateSubKey(sourceSubKeyName);
                RecurseCopyKey(sourceSubKey, destSubKey);
                sourceSubKey.Close();
                destSubKey.Close();
            }
        } 

        /// <summary>
        /// Returns false and writes nothing unless every package shares ArsVersion, Language and R,
        /// and each one matches the host's bitness and R. True means these checks passed, not that
        /// a value was written, because a missing key, ACAD or SRCHPATH value is skipped silently.
        /// An empty package list passes both checks.
        /// </summary>
        private static bool AddArsAppsInExistingProfile(List<ArsApplicationInfo> arsApps, HostCADApplication adesk, string profileRegistryPath)
        {
            // Compares every ordered pair, including each package with itself, so a single package
            // passes. Any difference in ArsVersion, Language or R stops before the registry is
            // touched.
            foreach (ArsApplicationInfo arsApp1 in arsApps)
            {
                foreach (ArsApplicationInfo arsApp2 in arsApps)
                {
                    if ((arsApp1.ArsVersion != arsApp2.ArsVersion) ||
                        (arsApp1.Language != arsApp2.Language) ||
                        (arsApp1.R != arsApp2.R))
                    {
                        return false;
                    }
                }
            }
            // Only bitness and R are checked against the host. AcadVersion and IsBricsCADApp take
            // no part in these checks.
            foreach (ArsApplicationInfo arsApp1 in arsApps)
            {
                if ((arsApp1.Is64bit != adesk.Is64bit) ||
                    (arsApp1.R != adesk.R))
                {
                    return false;
                }
            }

            // Все, всё готово чтобы добавить в профиль нужные строки
            RegistryKey currentUser = Registry.CurrentUser;
            if (!adesk.IsBricsCAD)
            {
                // profileRegistryPath is relative to HKCU, and the key is opened writable so
                // SetValue can work.
                RegistryKey General = currentUser.OpenSubKey(profileRegistryPath + @"\General", true);
                if (General != null)
                {
                    object objACAD = General.GetValue("ACAD");
                    if (objACAD != null)
                    {
                        string valACAD = (string)objACAD;
                        // The whole ACAD value is lowercased and written back that way, even when
                        // every folder is already present. Example: "C:\Support;D:\Fonts" with
                        // folders c:\pkg and c:\common\ becomes
                        // "c:\support;d:\fonts;c:\pkg;c:\common\".
                        valACAD = valACAD.ToLower();
                        string[] splits = valACAD.Split(';');
                        foreach (ArsApplicationInfo arsApp1 in arsApps)
                        {
                            // Проверим install path
                            if (!IsFoundIn(ref splits, arsApp1.InstallPath))
                            {
                                valACAD += ";";
                                valACAD += arsApp1.InstallPath;
                            }
                            // Проверим common files
                            if (!IsFoundIn(ref splits, arsApp1.CommonFilesFolder))
                            {
                                valACAD += ";";
                                valACAD += arsApp1.CommonFilesFolder;
                            }
                            // Re-split after each package, so a later package with the same folder
                            // sees the one just added and does not append it again.
                            splits = valACAD.Split(';');
                        }
                        General.SetValue("ACAD", valACAD);
                    }
                    General.Close();
                }
                RegistryKey Variables = currentUser.OpenSubKey(profileRegistryPath + @"\Variables", true);
                if (Variables != null)
                {
                    object objTrustedPaths = Variables.GetValue("TRUSTEDPATHS");
                    // When there is no TRUSTEDPATHS value, the list starts empty, so that only the
                    // package folders become trusted and secure loading stays as it is.
                    if (objTrustedPaths == null)
                    {
                        objTrustedPaths = "";
                    }
                    string valTrustedPaths = (string)objTrustedPaths;
                    valTrustedPaths = valTrustedPaths.ToLower();
                    string[] splits = valTrustedPaths.Split(';');
                    foreach (ArsApplicationInfo arsApp1 in arsApps)
                    {
                        // Проверим install path
                        if (!IsFoundIn(ref splits, arsApp1.InstallPath))
                        {
                            // A trailing ';' is reused, so "c:\a;" plus c:\pkg gives
                            // "c:\a;c:\pkg;". Otherwise a ';' goes in front, so an empty start
                            // gives ";c:\pkg". Only InstallPath is added to TRUSTEDPATHS, not
                            // CommonFilesFolder.
                            if ((valTrustedPaths.Length > 0) && (valTrustedPaths[valTrustedPaths.Length - 1] == ';'))
                            {
                                valTrustedPaths += arsApp1.InstallPath;
                                valTrustedPaths += ";";
                            }
                            else
                            {
                                valTrustedPaths += ";";
                                valTrustedPaths += arsApp1.InstallPath;
                            }
                        }
                    }
                    // Written even when nothing was appended. This creates TRUSTEDPATHS when it
                    // was absent and stores existing text lowercased.
                    Variables.SetValue("TRUSTEDPATHS", valTrustedPaths);
                    Variables.Close();
                }
            }
            else
            {
                // For BricsCAD the search path is Config\SRCHPATH, edited the same way as ACAD
                // above, with the install folder and common files folder for each package.
                RegistryKey Config = currentUser.OpenSubKey(profileRegistryPath + @"\Config", true);
                if (Config != null)
                {
                    object objSRCHPATH = Config.GetValue("SRCHPATH");
                    if (objSRCHPATH != null)
                    {
                        string valSRCHPATH = (string)objSRCHPATH;
                        valSRCHPATH = valSRCHPATH.ToLower();
                        string[] splits = valSRCHPATH.Split(';');
                        foreach (ArsApplicationInfo arsApp1 in arsApps)
                        {
                            // Проверим install path
                            if (!IsFoundIn(ref splits, arsApp1.InstallPath))
                            {
                                valSRCHPATH += ";";
                                valSRCHPATH += arsApp1.InstallPath;
                            }
                            // Проверим common files
                            if (!IsFoundIn(ref splits, arsApp1.CommonFilesFolder))
                            {
                                valSRCHPATH += ";";
                                valSRCHPATH += arsApp1.CommonFilesFolder;
                            }
                            splits = valSRCHPATH.Split(';');
                        }
                        Config.SetValue("SRCHPATH", valSRCHPATH);
                    }
                    Config.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Works on the profile's own key, relative to HKCU. acadProfile.ApplicationOwner must be
        /// set: its IsBricsCAD picks the value to edit, and its bitness and R are checked.
        /// </summary>
        public static bool AddArsAppsInExistingProfile(List<ArsApplicationInfo> arsApps, CADProfile acadProfile)
        {
            return AddArsAppsInExistingProfile(arsApps, acadProfile.ApplicationOwner, acadProfile.FullRegistryPath);
        }

        /// <summary>
        /// Copies the whole source profile into a sibling key under the same Profiles key, then
        /// adds the package paths. The copy is made before the compatibility checks, so when this
        /// returns false the new profile still exists as a plain copy. If a key with the new name
        /// already exists, CreateSubKey opens it and the copied values overwrite its values. An
        /// empty name is refused before anything is written, since it names the Profiles key.
        /// </summary>
        public static bool AddArsAppsInNewProfile(List<ArsApplicationInfo> arsApps,
                    CADProfile existingAcadProfile, string newProfileName)
        {
            if (newProfileName == "")
            {
                return false;
            }
            RegistryKey currentUser = Registry.CurrentUser;

            // Opened read-only. The source profile must exist, because a null key here makes
            // RecurseCopyKey throw after the new key has already been created.
            RegistryKey profileKey = currentUser.OpenSubKey(existingAcadProfile.FullRegistryPath);
            // Example: ...\UseAERO\Profiles\Default with newProfileName Work gives
            // ...\UseAERO\Profiles\Work.
            string fullNewProfileKey = existingAcadProfile.GetRegistryPathWithoutProfileName() + "\\" + newProfileName;
            // CreateSubKey creates the key and any missing parents. That handle is closed at once
            // and the key is reopened writable for the copy.
            currentUser.CreateSubKey(fullNewProfileKey).Close();
            RegistryKey newProfileKey = currentUser.OpenSubKey(fullNewProfileKey, true);
            RecurseCopyKey(profileKey, newProfileKey);
            profileKey.Close();
            newProfileKey.Close();

            // The checks and path edits run on the new key's path, so the source profile keeps its
            // values.
            return AddArsAppsInExistingProfile(arsApps, existingAcadProfile.ApplicationOwner, fullNewProfileKey);
        }
        
        /// <summary>
        /// Each array entry is trimmed, and both sides get a trailing backslash, so "c:\pkg" and
        /// "c:\pkg\" match. The comparison is case-sensitive, so callers lowercase both sides
        /// first. An empty string has LastIndexOf -1, which equals Length - 1, so it gets no
        /// backslash. As a result an empty package path matches the empty entry left by a trailing
        /// or doubled ';'. Only the array is passed by ref, and it is not changed here.
        /// </summary>
        private static bool IsFoundIn(ref string[] array, string stringToSearch)
        {
            foreach (string str in array)
            {
                string strTrimmed = str.Trim();
                if (strTrimmed.LastIndexOf('\\') != strTrimmed.Length - 1)
                {
                    strTrimmed += '\\';
                }
                if (stringToSearch.LastIndexOf('\\') != stringToSearch.Length - 1)
                {
                    stringToSearch += '\\';
                }
                if (strTrimmed == stringToSearch)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns null when the product key is absent or lacks ACADVer, Path or R. A non-numeric R
        /// throws from Convert.ToInt32 and is not caught here. Path and the common files folder are
        /// lowercased so that IsFoundIn can match them against the lowercased profile values.
        /// </summary>
        private static ArsApplicationInfo ReadArsApp(ref RegistryKey readFrom, string zalnoVoProductName, bool forceRead32bit)
        {
            ArsApplicationInfo retVal = null;
            RegistryKey zalnoVo = readFrom.OpenSubKey(zalnoVoProductName);
            if (zalnoVo != null)
            {
                string arsVersion = "";
                string commonFilesFolder = "";
                string language = "";
                string acadVersion = "";
                string path = "";
                int r = 0;
                int isBricsCADApp = 0;

                object val = null;
                val = zalnoVo.GetValue("ArsVersion");
                if (val != null)
                {
                    arsVersion = val.ToString();
                }
                else
                {
                    // With no ArsVersion value, the version comes from the product key name: a
                    // name containing "Series 6" gives 6.1, one containing "Series7" gives 7.0,
                    // and any other name leaves "". That value still has to match across packages
                    // in AddArsAppsInExistingProfile.
                    if (zalnoVoProductName.IndexOf("Series 6") >= 0)
                    {
                        arsVersion = "6.1";
                    }
                    else if (zalnoVoProductName.IndexOf("Series7") >= 0)
                    {
                        arsVersion = "7.0";
                    }
                }

                val = null;
                val = zalnoVo.GetValue("ACADVer");
                if (val != null)
                {
                    acadVersion = val.ToString();
                }
                else
                {
                    zalnoVo.Close();
                    return null;
                }

                val = null;
                val = zalnoVo.GetValue("Path");
                if (val != null)
                {
                    path = val.ToString();
                    path = path.ToLower();
                }
                else
                {
                    zalnoVo.Close();
                    return null;
                }

                val = null;
                val = zalnoVo.GetValue("R");
                if (val != null)
                {
                    r = Convert.ToInt32(val);
                }
                else
                {
                    zalnoVo.Close();
                    return null;
                }

                val = null;
                val = zalnoVo.GetValue("CommonFolder");
                if (val != null)
                {
                    commonFilesFolder = val.ToString();
                    commonFilesFolder = commonFilesFolder.ToLower();
                }
                else
                {
                    // Without a CommonFolder value the path is built from the environment. For
                    // example, a variable of C:\Common Files with ACADVer v1 gives c:\common
                    // files\stars\v1\. A missing variable returns null, which concatenation treats
                    // as "", leaving \stars\v1\.
                    if (forceRead32bit)
                    {
                        commonFilesFolder = Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");   //common program files' folder when running in 32-bit mode on x64 OS
                    }
                    else
                    {
                        commonFilesFolder = Environment.GetEnvironmentVariable("CommonProgramFiles");       //common program files' folder when running on x86 OS
                    }
                    commonFilesFolder += "\\stars\\";
                    commonFilesFolder += acadVersion;
                    commonFilesFolder += "\\";
                    commonFilesFolder = commonFilesFolder.ToLower();
                }

                val = null;
                val = zalnoVo.GetValue("Language");
                if (val != null)
                {
                    language = val.ToString();
                }
                else
                {
                    language = "";
                }

                val = null;
                val = zalnoVo.GetValue("IsBRX");
                if (val != null)
                {
                    // IsBRX must be exactly 1 to set IsBricsCADApp. Values 0 and 2, or no value,
                    // all give false, and a non-numeric value throws from Convert.ToInt32.
                    isBricsCADApp = Convert.ToInt32(val);
                }
                else
                {
                    isBricsCADApp = 0;
                }

                retVal = new ArsApplicationInfo();
                retVal.AcadVersion = acadVersion;
                retVal.ArsVersion = arsVersion;
                retVal.CommonFilesFolder = commonFilesFolder;
                retVal.InstallPath = path;
                retVal.Language = language;
                // Name keeps the raw subkey name. ToString shows it with a bitness suffix, and the
                // caller sets that bitness after this returns.
                retVal.Name = zalnoVoProductName;
                retVal.R = r;
                retVal.IsBricsCADApp = isBricsCADApp == 1;
                zalnoVo.Close();
            }

            return retVal;
        }

        /// <summary>
        /// Appends to the caller's list without clearing it, so a second call adds the same
        /// packages again. Packages under Wow6432Node are read with forceRead32bit set and marked
        /// 32-bit. Those under the plain SOFTWARE key are marked with the SysUtility.IsOS64Bit
        /// result.
        /// </summary>
        public static void GetZalnoVoApplications(ref List<ArsApplicationInfo> apps)
        {
            RegistryKey localMachine = Registry.LocalMachine;

            // Check 64bit applications
            if (SysUtility.IsOS64Bit())
            {
                RegistryKey zalnoVo = localMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\ZalnoVo\InstSettings");
                if (zalnoVo != null)
                {
                    foreach (string zalnoVoProductName in zalnoVo.GetSubKeyNames()) // e.g. ZalnoVo V 6.1
                    {
                        // ReadArsApp closes each product subkey itself, so this loop closes only
                        // InstSettings once the loop is done.
                        ArsApplicationInfo arsApp = ReadArsApp(ref zalnoVo, zalnoVoProductName, true);
                        if (arsApp != null)
                        {
                            arsApp.Is64bit = false;
                            apps.Add(arsApp);
                        }
                    }

                    zalnoVo.Close();
                }
            }
            
            {
                RegistryKey zalnoVo = localMachine.OpenSubKey(@"SOFTWARE\ZalnoVo\InstSettings");
                {
                    bool is64bit = SysUtility.IsOS64Bit();
                    if (zalnoVo != null)
                    {
                        foreach (string zalnoVoProductName in zalnoVo.GetSubKeyNames()) // e.g. ZalnoVo V 6.1
                        {
                            ArsApplicationInfo arsApp = ReadArsApp(ref zalnoVo, zalnoVoProductName, false);
                            if (arsApp != null)
                            {
                                arsApp.Is64bit = is64bit;
                                apps.Add(arsApp);
                            }
                        }

                        zalnoVo.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when acadRVer is null, the product subkey is absent, or it lacks
        /// FullVersion or InstallDir. The name uses the first two characters of FullVersion:
        /// "20.1.08" gives "Bricscad V20 - 20.1.08". A FullVersion shorter than two characters
        /// throws from Substring. Is64bit is true when "x64" appears anywhere in the key's full
        /// name, such as under an R20.0.x64 version key. R is left at 0 for the caller, and
        /// profiles are read from HKCU before returning.
        /// </summary>
        public static HostCADApplication GetBricsCADApplication(bool bForce32bit, ref RegistryKey acadRVer, string productRegistryMark)
        {
            HostCADApplication result = null;
            if (acadRVer != null)
            {
                RegistryKey bricsCAD = acadRVer.OpenSubKey(productRegistryMark);
                if (bricsCAD != null)
                {
                    object val = null;
                    string name = "";
                    string fullRegistryPath = "";
                    string installLocation = "";

                    fullRegistryPath = bricsCAD.Name;
                    val = bricsCAD.GetValue("FullVersion");
                    if (val != null)
                    {
                        string fullver = val.ToString();
                        name = String.Format("Bricscad V{0} - {1}", fullver.Substring(0, 2), fullver);
                    }
                    else
                    {
                        bricsCAD.Close();
                        return null;
                    }

                    val = bricsCAD.GetValue("InstallDir");
                    if (val != null)
                    {
                        installLocation = val.ToString();
                    }
                    else
                    {
                        bricsCAD.Close();
                        return null;
                    }

                    result = new HostCADApplication();
                    result.IsBricsCAD = true;
                    result.Name = name;
                    result.FullRegistryPath = fullRegistryPath;
                    result.InstallPath = installLocation;
                    result.Is64bit = fullRegistryPath.Contains("x64");
                    
                    result.Profiles = ReadBricsCADProfiles(result);
                    bricsCAD.Close();
                }
            }
            return result;
        }
        
        /// <summary>
        /// Same shape as GetBricsCADApplication, but it requires ProductName and AcadLocation.
        /// Is64bit and R keep their defaults until GetAutodeskApplications sets them, and
        /// IsBricsCAD stays false so GetProfileRegistryPath uses the Autodesk prefix.
        /// </summary>
        public static HostCADApplication GetAcadApplication(bool bForce32bit, ref RegistryKey acadRVer, string productRegistryMark)
        {
            HostCADApplication result = null;
            if (acadRVer != null)
            {
                RegistryKey acad = acadRVer.OpenSubKey(productRegistryMark);
                if (acad != null)
                {
                    object val = null;
                    string productName = "";
                    string fullRegistryPath = "";
                    string acadLocation = "";

                    fullRegistryPath = acad.Name;
                    val = acad.GetValue("ProductName");
                    if (val != null)
                    {
                        productName = val.ToString();
                    }
                    else
                    {
                        acad.Close();
                        return null;
                    }

                    val = acad.GetValue("AcadLocation");
                    if (val != null)
                    {
                        acadLocation = val.ToString();
                    }
                    else
                    {
                        acad.Close();
                        return null;
                    }

                    result = new HostCADApplication();
                    result.Name = productName;
                    result.FullRegistryPath = fullRegistryPath;
                    result.InstallPath = acadLocation;
                    result.Profiles = ReadAcadProfiles(result);
                    acad.Close();
                }
            }
            return result;
        }
       
        /// <summary>
        /// Walks the version keys, then the product keys under each, in both registry views. It
        /// appends every product that GetBricsCADApplication accepts. Bitness is not set here,
        /// because GetBricsCADApplication takes it from the key name.
        /// </summary>
        public static void GetBricsysApplications(ref List<HostCADApplication> apps)
        {
            RegistryKey localMachine = Registry.LocalMachine;

            // Check 64bit versions
            if (SysUtility.IsOS64Bit())
            {
                RegistryKey bricsCADMainKey = localMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Bricsys\Bricscad");
                if (bricsCADMainKey != null)
                {
                    foreach (string rVersion in bricsCADMainKey.GetSubKeyNames()) // e.g. R20.0
                    {
                        int r = 0;
                        try
                        {
                            // The two characters after the first give r, so "R20.0" gives 20.
                            // "R9.0" yields "9.", which fails to parse, and a name under three
                            // characters throws from Substring. Both cases leave r at 0.
                            r = System.Convert.ToInt32(rVersion.Substring(1, 2));
                        }
                        catch
                        {
                            r = 0;
                        }

                        RegistryKey bricsCADRKey = bricsCADMainKey.OpenSubKey(rVersion);
                        if (bricsCADRKey != null)
                        {
                            foreach (string uses in bricsCADRKey.GetSubKeyNames()) // e.g. UseCA-421A-BA33-94952E3D4AFB
                            {
                                HostCADApplication acadApp = GetBricsCADApplication(true, ref bricsCADRKey, uses);
                                if (acadApp != null)
                                {
                                    acadApp.R = r;
                                    apps.Add(acadApp);
                                }
                            }

                            bricsCADRKey.Close();
                        }
                    }

                    bricsCADMainKey.Close();
                }
            }

            {
                RegistryKey bricsCADMainKey = localMachine.OpenSubKey(@"SOFTWARE\Bricsys\Bricscad");
                if (bricsCADMainKey != null)
                {
                    foreach (string rVersion in bricsCADMainKey.GetSubKeyNames()) // e.g. R20.0.x64
                    {
                        int r = 0;
                        try
                        {
                            r = System.Convert.ToInt32(rVersion.Substring(1, 2));
                        }
                        catch
                        {
                            r = 0;
                        }

                        RegistryKey bricsCADRKey = bricsCADMainKey.OpenSubKey(rVersion);
                        if (bricsCADRKey != null)
                        {
                            foreach (string uses in bricsCADRKey.GetSubKeyNames()) // e.g. UseCA-421A-BA33-94952E3D4AFB
                            {
                                HostCADApplication acadApp = GetBricsCADApplication(true, ref bricsCADRKey, uses);
                                if (acadApp != null)
                                {
                                    acadApp.R = r;
                                    apps.Add(acadApp);
                                }
                            }

                            bricsCADRKey.Close();
                        }
                    }

                    bricsCADMainKey.Close();
                }
            }
        }

        /// <summary>
        /// Products found under Wow6432Node are marked 32-bit. Products from the plain key take the
        /// SysUtility.IsOS64Bit result, read once into is64 before that loop.
        /// </summary>
        public static void GetAutodeskApplications(ref List<HostCADApplication> apps)
        {
            RegistryKey localMachine = Registry.LocalMachine;

            // Check 64bit applications
            if (SysUtility.IsOS64Bit())
            {
                RegistryKey acadMainKey = localMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\Autodesk\AutoCAD");
                if (acadMainKey != null)
                {
                    foreach (string rVersion in acadMainKey.GetSubKeyNames()) // e.g. R15.0
                    {
                        int r = 0;
                        try
                        {
                            r = System.Convert.ToInt32(rVersion.Substring(1, 2));
                        }
                        catch
                        {
                            r = 0;
                        }

                        RegistryKey acadRKey = acadMainKey.OpenSubKey(rVersion);
                        if (acadRKey != null)
                        {
                            foreach (string uses in acadRKey.GetSubKeyNames()) // e.g. UseAERO
                            {
                                HostCADApplication acadApp = GetAcadApplication(true, ref acadRKey, uses);
                                if (acadApp != null)
                                {
                                    acadApp.R = r;
                                    acadApp.Is64bit = false;
                                    apps.Add(acadApp);
                                }
                            }

                            acadRKey.Close();
                        }
                    }

                    acadMainKey.Close();
                }
            }

            bool is64 = SysUtility.IsOS64Bit();
            {
                RegistryKey acadMainKey = localMachine.OpenSubKey(@"SOFTWARE\Autodesk\AutoCAD");
                if (acadMainKey != null)
                {
                    foreach (string rVersion in acadMainKey.GetSubKeyNames()) // e.g. R15.0
                    {
                        int r = 0;
                        try
                        {
                            r = System.Convert.ToInt32(rVersion.Substring(1, 2));
                        }
                        catch
                        {
                            r = 0;
                        }

                        RegistryKey acadRKey = acadMainKey.OpenSubKey(rVersion);
                        if (acadRKey != null)
                        {
                            foreach (string uses in acadRKey.GetSubKeyNames()) // e.g. UseAERO
                            {
                                HostCADApplication acadApp = GetAcadApplication(false, ref acadRKey, uses);
                                if (acadApp != null)
                                {
                                    acadApp.R = r;
                                    acadApp.Is64bit = is64;
                                    apps.Add(acadApp);
                                }
                            }

                            acadRKey.Close();
                        }
                    }

                    acadMainKey.Close();
                }
            }
        }

        /// <summary>
        /// Builds a CADProfile from GetProfileRegistryPath plus the name without checking that the
        /// key exists. Only Autodesk profiles read IsPureAcadProfile from the profile key, and a
        /// BricsCAD profile or a missing key keeps true. A value other than 1 makes it false, and a
        /// non-numeric value throws from Convert.ToInt32.
        /// </summary>
        public static CADProfile ReadCADProfile(HostCADApplication app, string profileName)
        {
            CADProfile prof = null;

            string profileRegistryPath = app.GetProfileRegistryPath();
            prof = new CADProfile();
            prof.FullRegistryPath = profileRegistryPath + profileName;
            prof.Name = profileName;
            prof.ApplicationOwner = app;
            prof.IsBricsProfile = app.IsBricsCAD;
            prof.IsPureAcadProfile = true;

            // Seek for ZalnoVo Keys
            RegistryKey currentUser = Registry.CurrentUser;
            RegistryKey profilesKey = app.IsBricsCAD ? null : currentUser.OpenSubKey(profileRegistryPath);
            if (!app.IsBricsCAD && (profilesKey != null))
            {
                RegistryKey profKey = profilesKey.OpenSubKey(profileName);
                if (profKey != null)
                {
                    object objIsPureAcadProfile = profKey.GetValue("IsPureAcadProfile");
                    if (objIsPureAcadProfile != null)
                    {
                        prof.IsPureAcadProfile = Convert.ToInt32(objIsPureAcadProfile) == 1;
                    }
                    profKey.Close();
                }
                profilesKey.Close();
            }

            return prof;
        }

        /// <summary>
        /// Treats every subkey of the host's HKCU Profiles key as a profile. An empty profile path
        /// or a missing key gives an empty list. IsBricsProfile stays false here, so
        /// CreateDesktopShortCut picks acad.exe for these profiles.
        /// </summary>
        private static List<CADProfile> ReadAcadProfiles(HostCADApplication app)
        {
            List<CADProfile> retVal = new List<CADProfile>();
            RegistryKey currentUser = Registry.CurrentUser;
            if (currentUser != null)
            {
                string profilePath = app.GetProfileRegistryPath();
                if (profilePath != "")
                {
                    RegistryKey profilesKey = currentUser.OpenSubKey(profilePath);
                    if (profilesKey != null)
                    {
                        foreach (string profileName in profilesKey.GetSubKeyNames())
                        {
                            CADProfile prof = new CADProfile();
                            prof.FullRegistryPath = profilePath + profileName;
                            prof.Name = profileName;
                            prof.ApplicationOwner = app;
                            prof.IsPureAcadProfile = true;

                            RegistryKey profKey = profilesKey.OpenSubKey(profileName);
                            if (profKey != null)
                            {
                                object objIsPureAcadProfile = profKey.GetValue("IsPureAcadProfile");
                                if (objIsPureAcadProfile != null)
                                {
                                    prof.IsPureAcadProfile = Convert.ToInt32(objIsPureAcadProfile) == 1;
                                }
                                profKey.Close();
                            }
                            retVal.Add(prof);
                        }
                        profilesKey.Close();
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Works like ReadAcadProfiles, but every profile is marked IsBricsProfile.
        /// IsPureAcadProfile is not read, so it stays true.
        /// </summary>
        private static List<CADProfile> ReadBricsCADProfiles(HostCADApplication app)
        {
            List<CADProfile> retVal = new List<CADProfile>();
            RegistryKey currentUser = Registry.CurrentUser;
            if (currentUser != null)
            {
                string profilePath = app.GetProfileRegistryPath();
                if (profilePath != "")
                {
                    RegistryKey profilesKey = currentUser.OpenSubKey(profilePath);
                    if (profilesKey != null)
                    {
                        foreach (string profileName in profilesKey.GetSubKeyNames())
                        {
                            CADProfile prof = new CADProfile();
                            prof.FullRegistryPath = profilePath + profileName;
                            prof.Name = profileName;
                            prof.ApplicationOwner = app;
                            prof.IsBricsProfile = true;
                            prof.IsPureAcadProfile = true;
                            retVal.Add(prof);
                        }
                        profilesKey.Close();
                    }
                }
            }
            return retVal;
        }
    }
}

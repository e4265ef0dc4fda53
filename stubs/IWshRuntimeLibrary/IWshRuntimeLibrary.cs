// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which no package
// registry serves and Mono lacks. Only the members ProfileCreator calls are here. Save writes
// the shortcut as a plain text file at the path it was created for: one line each for the
// target, the arguments, the icon and the description.
using System.IO;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new IWshShortcut(PathLink);
        }
    }

    public class IWshShortcut
    {
        private readonly string m_pathLink;

        internal IWshShortcut(string pathLink)
        {
            m_pathLink = pathLink;
        }

        public string TargetPath { get; set; } = "";
        public string Arguments { get; set; } = "";
        public string IconLocation { get; set; } = "";
        public string Description { get; set; } = "";

        public void Save()
        {
            File.WriteAllLines(m_pathLink, new[]
            {
                "TargetPath=" + TargetPath,
                "Arguments=" + Arguments,
                "IconLocation=" + IconLocation,
                "Description=" + Description
            });
        }
    }
}

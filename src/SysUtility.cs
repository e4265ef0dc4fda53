using System;

namespace ProfileCreator
{
    static class SysUtility
    {
        /// <summary>
        /// True on a 64-bit operating system, whatever the bitness of this process.
        /// </summary>
        public static bool IsOS64Bit()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}

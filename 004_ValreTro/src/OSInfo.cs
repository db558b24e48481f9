using System;


namespace ValreTro
{
    /// <summary>
    /// Operating system description written into exports, logs and project meta data.
    /// </summary>
    public static class OSInfo
    {
        /// <summary>
        /// OS name and version with its service pack, and whether it runs 32 or 64 bit.
        /// </summary>
        public static string CompleteVersionString
        {
            get
            {
                return string.Format("{0} {1}", Environment.OSVersion.VersionString, Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit");
            }
        }
    }
}

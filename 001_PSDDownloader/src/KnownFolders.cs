using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace PSD_Downloader
{
    /// <summary>
    /// The path of a user folder named by a KnownFolder value. Windows: shell32 SHGetKnownFolderPath with
    /// the folder's id. Elsewhere (Mono on Linux): the folder of that name in the home folder, as the XDG
    /// user folders are by default (Downloads = ~/Downloads).
    /// GetPath takes any enum with KnownFolder's member names, so a part with its own KnownFolder enum
    /// (DorveRel) can compile this file as a linked source too.
    /// </summary>
    public static class KnownFolders
    {
        private static readonly Dictionary<string, Guid> FolderIds = new Dictionary<string, Guid>
        {
            { "Contacts", new Guid("56784854-C6CB-462B-8169-88E350ACB882") },
            { "Desktop", new Guid("B4BFCC3A-DB2C-424C-B029-7FE99A87C641") },
            { "Documents", new Guid("FDD39AD0-238F-46AF-ADB4-6C85480369C7") },
            { "Downloads", new Guid("374DE290-123F-4565-9164-39C4925E467B") },
            { "Favorites", new Guid("1777F761-68AD-4D8A-87BD-30B759FA33DD") },
            { "Links", new Guid("BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968") },
            { "Music", new Guid("4BD8D571-6D19-48D3-BE97-422220080E43") },
            { "Pictures", new Guid("33E28130-4E1E-4676-835A-98395C3BC3BB") },
            { "SavedGames", new Guid("4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4") },
            { "SavedSearches", new Guid("7D1D3A04-DEBB-4115-95CF-2F29DA2920DA") },
            { "Videos", new Guid("18989B1D-99B5-455B-841C-AB7C74E4DDFC") }
        };

        [DllImport("shell32.dll")]
        private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid,
            uint dwFlags, IntPtr hToken, out IntPtr ppszPath);

        public static string GetPath(Enum knownFolder)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    knownFolder.ToString());
            }
            IntPtr p;
            Marshal.ThrowExceptionForHR(SHGetKnownFolderPath(FolderIds[knownFolder.ToString()], 0, IntPtr.Zero, out p));
            try
            {
                return Marshal.PtrToStringUni(p);
            }
            finally
            {
                Marshal.FreeCoTaskMem(p);
            }
        }
    }
}

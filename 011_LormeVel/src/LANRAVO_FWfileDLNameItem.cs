/*
 * Holds the state of one firmware file to be downloaded: its identity, version, source and target
 * paths, CRCs, and its download and rename flags. One constructor copies the name, version, build,
 * description and CRC from a PSD_FWfileNameItem. The other takes only a file name and source path
 * and turns SupportVariousFPGAfiles on.
 */
using System;
using DorveRel;
namespace LormeVel {
    public class PSD_FWfileDLNameItem {
        public string FileName { get; set; }
        public string VersionStr { get; set; }
        /// <summary>
        /// Set only from fni in the first constructor and exposed read-only through CRC; DLcrc is a
        /// separate value that can be set.
        /// </summary>
        string crc;

        public eFwFileId ID { get; set; }
        public uint Version { get; set; }
        public uint Build { get; set; }
        public string Rem { get; set; }
        public string Source { get; set; }
        public string Target { get; set; }
        public string Rename { get; set; }
        public string DLcrc { get; set; }
        public string CRC {
            get {
                return crc;
            }
        }
        public bool DLok { get; set; }
        public bool RENAMEok { get; set; }
        public bool SupportVariousFPGAfiles { get; set; }
        public PSD_FWfileDLNameItem(eFwFileId id, PSD_FWfileNameItem fni, bool supportVariousFPGAfiles = false) {
            ID = id;
            DLok = false;
            RENAMEok = false;
            SupportVariousFPGAfiles = supportVariousFPGAfiles;
            // With a null fni the file fields stay null and Version and Build stay 0.
            if (fni != null) {
                FileName = fni.FileName;
                VersionStr = fni.FileVersionStr;
                Version = fni.FileVersion;
                Build = fni.FileBuild;
                Rem = fni.FileDescription1;
                crc = fni.FileCRC;
            }
        }
        public PSD_FWfileDLNameItem(eFwFileId id, string filename, string srcpath) {
            ID = id;
            DLok = false;
            RENAMEok = false;
            SupportVariousFPGAfiles = true;
            FileName = filename;
            Source = srcpath;
        }
    }
}

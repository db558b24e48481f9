/*
 * Decides from one semicolon-separated table line whether a firmware package may be downloaded to
 * a device. The constructor splits the line into ten fields. It then compares the order code and
 * the PAC and PAP identities and revision ranges with theFWP.odi1, in that order, and the first
 * mismatch ends the checks with the download still allowed. Only when every hardware check passes
 * are the firmware minimum and maximum versions compared with theFWP.FW_Version, and either
 * failure blocks the download. The other methods are the string comparers and a debug self-test
 * that runs them on fixed cases.
 */
using System;
using DorveRel;

namespace LormeVel {
    public class PSD_FWP_CheckLine {
        public string OrderCode;
        public string PAC_ID;
        public string PAC_MinRev;
        public string PAC_MaxRev;
        public string PAP_ID;
        public string PAP_MinRev;
        public string PAP_MaxRev;
        public string FW_minVersion;
        public string FW_maxVersion;
        public string Remark;
        public string CsvLine;
        /// <summary>
        /// False until the line has at least ten fields; it is already true before the order code
        /// prefix test, so a line with another prefix still counts as a valid data set.
        /// </summary>
        bool IsValidDataSet;
        /// <summary>
        /// Starts true; only the two firmware version checks at the end of the constructor can
        /// clear it.
        /// </summary>
        bool DownloadAllowed;
        public bool FWP_PackageDownloadisNotAllowed { get {return !DownloadAllowed;}}

        public PSD_FWP_CheckLine(string csvLine, PSD_FWP_Download theFWP) {
            IsValidDataSet = false;
            DownloadAllowed = true;  // STANDARD
            string[] svv = csvLine.Split(';');
            CsvLine = csvLine;
            // With fewer than ten fields the line is ignored: all parsed fields stay null and the
            // download stays allowed.
            IsValidDataSet = (svv.Length >= 10);
            if (IsValidDataSet == false) return;
            OrderCode = svv[0];
            // A line whose order code lacks this prefix stops here, so only OrderCode and CsvLine
            // are filled.
            if (OrderCode.StartsWith("LANRAVO1") == false) return;
            PAC_ID = svv[1];
            PAC_MinRev = svv[2];
            PAC_MaxRev = svv[3];
            PAP_ID = svv[4];
            PAP_MinRev = svv[5];
            PAP_MaxRev = svv[6];
            FW_minVersion = svv[7];
            FW_maxVersion = svv[8];
            Remark = svv[9];
            IsValidDataSet = true;
            // Package exclusion criteria:
            if (Compare_StringFailed(OrderCode, theFWP.odi1.PSD_OrderCode) == true) return;
            if (Compare_StringFailed(PAC_ID, theFWP.odi1.PACdata.IdCode) == true) return;
            if (Compare_StringFailed_Lower(PAC_MinRev, theFWP.odi1.PACdata.Rxxx) == true) return;
            if (Compare_StringFailed_Higher(PAC_MaxRev, theFWP.odi1.PACdata.Rxxx) == true) return;
            if (Compare_StringFailed(PAP_ID, theFWP.odi1.PAPdata.IdCode) == true) return;
            if (Compare_StringFailed_Lower(PAP_MinRev, theFWP.odi1.PAPdata.Rxxx) == true) return;
            if (Compare_StringFailed_Higher(PAP_MaxRev, theFWP.odi1.PAPdata.Rxxx) == true) return;

            // Reached only when the order code and both the PAC and PAP entries matched this
            // device.
            if (Compare_StringFailed_VersionLower(FW_minVersion, theFWP.FW_Version) == true) DownloadAllowed = false;
            if (Compare_StringFailed_VersionHigher(FW_maxVersion, theFWP.FW_Version) == true) DownloadAllowed = false;
        }


        #region PSD_FWP_CheckLine - Test functions; compare strings

        /// <summary>
        /// Wildcard match over the length of src: '*' in src matches any char, and any other char
        /// must equal odi at the same index. Extra chars in odi are ignored, and an odi shorter
        /// than src throws on the index, which counts as failed. E.g. src ...B*5 against odi
        /// ...B115 has '5' against '1' at index 16, so true; against ...B151 every fixed char
        /// matches, so false.
        /// </summary>
        bool Compare_StringFailed(string src, string odi) {
            int leng = src.Length;
            for (int i = 0; i < leng; i++) {
                if (src[i] != '*') {
                    try {
                        if (src[i] != odi[i]) return true;  // NOT EQUAL
                    }
                    catch {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Self-test helper that reports through dGui when the comparer's result differs from
        /// expected; the other d-prefixed helpers work the same way.
        /// </summary>
        void dCompare_StringFailed(string src, string odi, bool expected) {
            if (Compare_StringFailed(src, odi) != expected) {
                dGui("Compare_StringFailed !", src, odi);
            }
        }
        /// <summary>
        /// Set by dGui on any mismatch; TEST_Func clears it first and checks it at the end.
        /// </summary>
        bool TestFailed;
        void dGui(string f, string src, string odi) {
            System.Diagnostics.Debug.WriteLine(f);
            System.Diagnostics.Debug.WriteLine("src = " + src + "" + Environment.NewLine + "odi =" + odi + Environment.NewLine + Environment.NewLine);
            TestFailed = true;
        }
        /// <summary>
        /// Minimum-revision test, with src as the minimum: at the first differing non-'*' char it
        /// returns true when src's char is greater, meaning odi is below the minimum. A differing
        /// 'R' at index 0 is skipped. Both chars are read before the wildcard test, so an odi
        /// shorter than src fails even under a '*'. E.g. R020 against R019 gives '2' &gt; '1' at
        /// index 2, so true; R020 against RAAA gives '0' &lt; 'A' by char code, so false.
        /// </summary>
        bool Compare_StringFailed_Lower(string src, string odi) {
            int leng = src.Length;
            for (int i = 0; i < leng; i++) {
                try {
                    char s = src[i];
                    char o = odi[i];
                    if (s != '*') {
                        if (s != o) {
                            if (i == 0 && s == 'R') continue;  // SW version: starting with R -> ignore 'R'
                            if (s > o) return true;
                            else return false;
                        }
                    }
                }
                catch {
                    return true;
                }
            }
            return false;
        }
        void dCompare_StringFailed_Lower(string src, string odi, bool expected) {
            if (Compare_StringFailed_Lower(src, odi) != expected) {
                dGui("Compare_StringFailed_Lower !", src, odi);
            }
        }
        void dCompare_StringFailed_Higher(string src, string odi, bool expected) {
            if (Compare_StringFailed_Higher(src, odi) != expected) {
                dGui("Compare_StringFailed_Higher !", src, odi);
            }
        }
        /// <summary>
        /// Mirror of the minimum test for a maximum: true when the first differing fixed char of
        /// src is smaller than odi's. E.g. R990 against R991 has '0' &lt; '1' at index 3, so odi
        /// exceeds the maximum and the test fails.
        /// </summary>
        bool Compare_StringFailed_Higher(string src, string odi) {
            int leng = src.Length;
            for (int i = 0; i < leng; i++) {
                try {
                    char s = src[i];
                    char o = odi[i];
                    if (s != '*') {
                        if (s != o) {
                            if (i == 0 && s == 'R') continue;  // SW version: starting with R -> ignore 'R'
                            if (s < o) return true;
                            else return false;
                        }
                    }
                }
                catch {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when the actual version odi converts to a smaller number than the minimum src; the
        /// conversion is done by PSD_core.
        /// </summary>
        bool Compare_StringFailed_VersionLower(string src, string odi) {
            uint a = PSD_core.CVT_VersionStringToUint(src);
            uint o = PSD_core.CVT_VersionStringToUint(odi);
            if (o < a) return true;
            return false;
        }
        void dCompare_StringFailed_VersionLower(string src, string odi, bool expected) {
            if (Compare_StringFailed_VersionLower(src, odi) != expected) {
                dGui("Compare_StringFailed_VersionLower !", src, odi);
            }
        }
        /// <summary>
        /// True when the actual version odi converts to a larger number than the maximum src.
        /// </summary>
        bool Compare_StringFailed_VersionHigher(string src, string odi) {
            uint a = PSD_core.CVT_VersionStringToUint(src);
            uint o = PSD_core.CVT_VersionStringToUint(odi);
            if (o > a) return true;
            return false;
        }
        void dCompare_StringFailed_VersionHigher(string src, string odi, bool expected) {
            if (Compare_StringFailed_VersionHigher(src, odi) != expected) {
                dGui("Compare_StringFailed_VersionHigher !", src, odi);
            }
        }
        /// <summary>
        /// Returns 0 for any string that uint.Parse rejects, including null, negative or
        /// overflowing input, so a parse failure reads the same as a real zero.
        /// </summary>
        uint UintParse(string s) {
            uint ret;
            try {
                ret = uint.Parse(s);
            }
            catch {
                ret = 0;
            }
            return ret;
        }
        /// <summary>
        /// Debug self-test: runs each comparer on fixed inputs against expected results and writes
        /// '!!!' to debug output if any case mismatched.
        /// </summary>
        void TEST_Func() {
            TestFailed = false;
            System.Diagnostics.Debug.WriteLine("START Test ..");
            dCompare_StringFailed("LANRAVO1MW1***B*5*****", "LANRAVO1MW1***B111*****", true);
            dCompare_StringFailed("LANRAVO1MW1***B*5*****", "LANRAVO1MW1***B115*****", true);
            dCompare_StringFailed("LANRAVO1MW1***B*5*****", "LANRAVO1MW1***B151*****", false);
            dCompare_StringFailed_Lower("R020", "R019", true);
            dCompare_StringFailed_Lower("R020", "R020", false);
            dCompare_StringFailed_Lower("R020", "R021", false);
            dCompare_StringFailed_Lower("R020", "RAAA", false);   // SW version starting with R -> ignore 'R'
            dCompare_StringFailed_Higher("R990", "R080", false);
            dCompare_StringFailed_Higher("R990", "R020", false);
            dCompare_StringFailed_Higher("R990", "R991", true);
            dCompare_StringFailed_Higher("R990", "RA**", true);   // SW version starting with R -> ignore 'R'
            dCompare_StringFailed_VersionLower("V01.03.02", "01.03.01", true);
            dCompare_StringFailed_VersionLower("V01.03.02", "01.03.02", false);
            dCompare_StringFailed_VersionLower("V01.03.02", "01.03.03", false);
            dCompare_StringFailed_VersionLower("V01.03.02", "02.04.02", false);
            dCompare_StringFailed_VersionLower("V01.03.02", "01.02.12", true);
            dCompare_StringFailed_VersionLower("V01.03.02", "v00.04.12", true);
            dCompare_StringFailed_VersionHigher("*", "01.03.01", false);
            dCompare_StringFailed_VersionHigher("*", "01.03.02", false);
            dCompare_StringFailed_VersionHigher("V01.03.98", "V01.03.99", true);
            dCompare_StringFailed_VersionHigher("V09.03.98", "", true);
            System.Diagnostics.Debug.WriteLine(" END Test ..");
            System.Diagnostics.Debug.WriteLine("");
            if (TestFailed) {
                System.Diagnostics.Debug.WriteLine("!!!");
            }
        }
        #endregion
    }
}

using System;

namespace DorveRel
{
    /// <summary>
    /// Fehlerinformationen aus Look-Up-Table
    /// </summary>
    public class LUT_SafErrorInfo
    {
        /// <summary>
        /// Fehler ID
        /// </summary>
        public int ID; // Zahlenwert ab 0x00 - 0xFF

        /// <summary>
        /// Fehlertext
        /// </summary>
        public string ErrText; // Fehlertext

        /// <summary>
        /// Fehlerkategorie
        /// </summary>
        public string ErrCat; // Fehler Kategorie

        /// <summary>
        /// Fehlerzusatzinformationen
        /// </summary>
        public string ErrRem; // Fehlerzusatz Informationen

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="id"></param>
        public LUT_SafErrorInfo(int id)
        {
            // The lookup table is read from the shared PSD_core instance, so every error info
            // reflects whatever file that instance currently holds.
            PSD_inifile errinfos = PSD_core.PSD_lutSafErrors_psd;

            this.ID = id;
            // Section names use two uppercase hex digits, e.g. id 10 gives "ERR0A"; ids above 0xFF
            // produce three or more digits.
            string sec = string.Format("ERR{0}", this.ID.ToString("X2"));
            // A code missing from the table still yields text, e.g. "unknown Error 0x3F", so
            // callers never get a null ErrText.
            this.ErrText = errinfos.INI_RdStr(sec, "Text", string.Format("unknown Error 0x{0}", id.ToString("X2")));
            this.ErrCat = errinfos.INI_RdStr(sec, "Cat", "");
            this.ErrRem = errinfos.INI_RdStr(sec, "Rem", "");
        }

        /// <summary>
        /// Fehler-Text für die GUI
        /// </summary>
        /// <param name="errcode">Fehlercode welcher in Fehler-String angezeigt wird</param>
        /// <returns></returns>
        public string GUI_Text(uint errcode)
        {
            // The raw code is shown as four hex digits after the ID, e.g. "ERR 0x0A - text
            // <0123>".
            return string.Format("ERR 0x{0} - {1} <{2}>", this.ID.ToString("X2"), this.ErrText, errcode.ToString("X4"));
        }

        /// <summary>
        /// Fehler-Text für die GUI
        /// </summary>
        /// <returns></returns>
        public string GUI_Text()
        {
            return string.Format("ERR 0x{0} - {1}", this.ID.ToString("X2"), this.ErrText);
        }

        /// <summary>
        /// Hint für die GUI
        /// </summary>
        /// <returns></returns>
        public string GUI_Hint(uint errcode)
        {
            // Index 0 is the line break, so category and remark sit on separate lines with a blank
            // line between them.
            return string.Format("Cat: {1}{0}{0}Rem: {2}{0} {3}", Environment.NewLine, this.ErrCat, this.ErrRem, errcode.ToString("X4"));
        }
    }
}

namespace DorveRel
{
    /// <summary>
    /// One line "id;text" of a GUI language file DB/GUI/strGuiLanguage.xx, as
    /// PSD_core.GUI_Fill_LanguageStringLUT reads it. Lines without a numeric id are not valid.
    /// </summary>
    public class PSD_GuiStrItem
    {
        public bool IsValid { get; }
        public int ID { get; }
        public string Value { get; }

        public PSD_GuiStrItem(string line)
        {
            string[] parts = (line ?? "").Split(';');
            if (parts.Length < 2) return;
            if (!int.TryParse(parts[0].Trim(), out int id)) return;
            ID = id;
            Value = parts[1];
            IsValid = true;
        }
    }
}

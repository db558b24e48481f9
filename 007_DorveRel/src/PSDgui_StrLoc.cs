/*
 * Holds one localizable string entry: a numeric id, an optional text id, a remark, five language
 * texts, and dirty and new-item flags. The Category attributes group the properties into "Meta
 * data" and "Localication data" when shown in a PropertyGrid.
 */
namespace DorveRel
{
    public class PSDgui_StrLoc
    {
        private int id;
        private string idstr;
        private string rem;
        private bool dirty;
        private bool newitem;
        private string en;
        private string de;
        private string fr;
        private string it;
        private string es;

        /// <summary>
        /// The remark is set to the id as text, and the five language texts are placeholders built
        /// from it. For example, id 7 gives "english_id7" and "deutsch_id7". Every new entry starts
        /// dirty.
        /// </summary>
        public PSDgui_StrLoc(int newid, bool isnew)
        {
            id = newid;
            idstr = "";
            rem = id.ToString();
            dirty = true;
            en = "english_id" + rem;
            de = "deutsch_id" + rem;
            fr = "francais_id" + rem;
            it = "italian_id" + rem;
            es = "spanish_id" + rem;
            newitem = isnew;
            return;
        }

        /// <summary>
        /// Copies the one given text into all five languages, so each language has a value until it
        /// is edited. The remark still comes from the id, and the entry starts dirty.
        /// </summary>
        public PSDgui_StrLoc(int newid, string newenstr, bool isnew)
        {
            id = newid;
            idstr = "";
            rem = id.ToString();
            dirty = true;
            en = newenstr;
            de = newenstr;
            fr = newenstr;
            it = newenstr;
            es = newenstr;
            newitem = isnew;
            return;
        }

        [System.ComponentModel.CategoryAttribute("Meta data")]
        public int ID
        {
            get { return id; }
        }

        [System.ComponentModel.CategoryAttribute("Meta data")]
        public string Remark
        {
            get => rem;
            set => rem = value;
        }

        [System.ComponentModel.CategoryAttribute("Meta data")]
        public string IdStr
        {
            get => idstr;
            set => idstr = value;
        }

        [System.ComponentModel.CategoryAttribute("Meta data")]
        public bool IsDirty
        {
            get { return dirty; }
        }

        [System.ComponentModel.CategoryAttribute("Localication data")]
        public string English
        {
            get => en;
            set => en = value;
        }

        [System.ComponentModel.CategoryAttribute("Localication data")]
        public string German
        {
            get => de;
            set => de = value;
        }

        [System.ComponentModel.CategoryAttribute("Localication data")]
        public string French
        {
            get => fr;
            set => fr = value;
        }

        [System.ComponentModel.CategoryAttribute("Localication data")]
        public string Italian
        {
            get => it;
            set => it = value;
        }

        [System.ComponentModel.CategoryAttribute("Localication data")]
        public string Spanish
        {
            get => es;
            set => es = value;
        }

        /// <summary>
        /// None of the property setters touch the dirty flag, so edits only count as dirty if the
        /// caller also calls this.
        /// </summary>
        public void SetDirty()
        {
            dirty = true;
        }

        public void ResetDirty()
        {
            dirty = false;
        }

        public bool NewItem
        {
            get => newitem;
            set => newitem = value;
        }

        /// <summary>
        /// Changes only the id. The remark keeps the text taken from the old id, and the dirty flag
        /// is left as it was.
        /// </summary>
        public void SetNewId(int newid)
        {
            id = newid;
        }
    }
}

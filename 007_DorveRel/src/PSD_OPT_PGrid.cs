/*
 * A property grid that shows drive object parameters and relays edits and refresh requests to the
 * status object of its PSD_OPT_MainView. Callers set it up with InitPropertyGrid, then AddCategory
 * followed by AddProperty calls, each of which also queues a read request for the new entry.
 * Values read back are put in with SetPropertyValue. Edits in the grid are queued as write
 * requests and marked yellow until ResetPropertyBackColor restores the color. Entries are
 * identified by the id idx*1000+sidx throughout.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using System.Diagnostics;

namespace DorveRel
{
    public class PSD_OPT_PGrid : VisualHint.SmartPropertyGrid.PropertyGrid
    {
        /// <summary>
        /// Category that the next AddProperty calls attach to; it is set by AddCategory, so a
        /// category must be added first.
        /// </summary>
        private PropertyEnumerator gcatENUM = null;
        private PropertyEnumerator gpropENUM;

        public PropertyEnumerator LastCategoryEnum { get { return gcatENUM; } }
        public PropertyEnumerator LastPropertyEnum { get { return gpropENUM; } }

        private ReadOnlyAttribute attrRO = null;
        private ReadOnlyAttribute attrRW = null;

        public PSD_OPT_MainView optView;
        /// <summary>
        /// Back color saved at the most recent edit, one value for all properties, which
        /// ResetPropertyBackColor puts back.
        /// </summary>
        private Color lastBackColor;

        public PSD_OPT_PGrid(Control parent, PSD_OPT_MainView optview)
        {
            Parent = parent;
            optView = optview;

            attrRO = new ReadOnlyAttribute(true);
            attrRW = new ReadOnlyAttribute(false);
        }

        public void InitPropertyGrid()
        {
            Clear();
            TabKeyNavigationMode = TabKeyNavigationModes.TabKeyLeavesAtExtremes;
            RefreshProperties();
        }

        public void AddCategory(int id, string catName, string remark)
        {
            gcatENUM = AppendRootCategory(id, catName);
        }

        public void AddProperty(int idx, int sidx, string propName,
                                string propRemark)
        {
            // E.g. idx 0x6098 (24728) and sidx 0 give id 24728000, shown as "0x6098.0  name".
            int propID = (idx * 1000) + sidx;

            string suffix = string.Format("0x{0}.{1}  {2}", idx.ToString("X4"), sidx.ToString("X"), propName);

            // Every entry is a string property showing "rd..." until its value arrives.
            gpropENUM = AppendManagedProperty(gcatENUM, propID, suffix, typeof(string),
                                              "rd...", propRemark, new Attribute[] { attrRW });


            Add_Rd_Action(propID);


        }
        private string UU_SetNameUserUnit(string name, string userunit)
        {
            // Drops the bracketed unit and the character before it: "Speed [Incr/s]" with "rpm"
            // gives "Speed rpm".
            int i = name.IndexOf('[');
            if (i > 1) name = name.Substring(0, i - 1);
            return string.Format("{0} {1}", name, userunit);

        }

        public bool SetPropertyValue(int idxsidx, string value)
        {
            PropertyEnumerator prop = FindProperty(idxsidx);
            if (prop == null) return false;
            bool retVal = false;
            try
            {
                // A value may carry a user unit after "#*#": "1500#*#rpm" sets 1500 and renames
                // the property; a marker at position 0 is not split.
                int p = value.IndexOf("#*#");
                if (p > 0)
                {
                    string unit = value.Substring(p + 3);
                    value = value.Substring(0, p);
                    prop.Property.DisplayName = UU_SetNameUserUnit(prop.Property.DisplayName, unit);
                }

                prop.Property.Value.SetValue(value);
                retVal = true;
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1.Message);
            }

            uint p2;
            // Fallbacks when the text could not be set: an unsigned integer, then "true"/"false"
            // in any case as 1 or 0; false is returned when all of them fail.
            if (!retVal)
            {
                p2 = 0;
                try
                {
                    p2 = uint.Parse(value);
                    prop.Property.Value.SetValue(p2);
                    retVal = true;
                }
                catch (Exception e2) { Debug.WriteLine(e2.Message); }
            }
            if (retVal) return true;
            if (value.ToLower() == "true")
            {
                prop.Property.Value.SetValue(1);
                return true;
            }
            if (value.ToLower() == "false")
            {
                prop.Property.Value.SetValue(0);
                return true;
            }
            return retVal;
        }

        public void ResetPropertyBackColor(int idxsidx)
        {
            PropertyEnumerator prop = FindProperty(idxsidx);
            if (prop != null)
            {
                prop.Property.BackColor = lastBackColor;

            }
        }

        public PropertyEnumerator FindOptParameter(int idxsidx)
        {
            return FindProperty(idxsidx);
        }


        private bool WrAction(int id, string value)
        {
            try
            {
                // Removing first lets a newer edit replace a pending write for the same id instead
                // of failing on Add.
                if (optView.ActualStatus.OnlWrOptRequest.ContainsKey(id))
                {
                    optView.ActualStatus.OnlWrOptRequest.Remove(id);
                }
                optView.ActualStatus.OnlWrOptRequest.Add(id, value);
                return true;
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1.Message);
            }
            return false;
        }

        private bool Add_Rd_Action(int idxsidx)
        {
            try
            {
                // A read already queued for this id is kept and counts as success.
                if (optView.ActualStatus.ONL_RD_OptPar_Request.ContainsKey(idxsidx))
                {
                    return true;
                }
                optView.ActualStatus.ONL_RD_OptPar_Request.Add(idxsidx, null);
                return true;
            }
            catch (Exception e1)
            {
                Debug.WriteLine(e1.Message);
            }
            return false;
        }

        protected override void OnPropertyChanged(VisualHint.SmartPropertyGrid.PropertyChangedEventArgs e)
        {
            if (e == null) return;

            int propId = e.PropertyEnum.Property.Id;

            // Ids below 0x20000 (131072) are ignored, so no write is queued for them.
            if (propId < 0x20000)
                return;


            if (WrAction(propId, e.PropertyEnum.Property.Value.GetValue().ToString()))
            {
                // The color is saved only when the write was queued; the entry then turns yellow
                // as pending.
                lastBackColor = e.PropertyEnum.Property.BackColor;
                e.PropertyEnum.Property.BackColor = Color.Yellow;
            }
            base.OnPropertyChanged(e);
        }


        protected override void OnHyperLinkPropertyClicked(PropertyHyperLinkClickedEventArgs e)
        {
        }

        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        public void OPT_RefreshAllValuesFromPSD()
        {
            PropertyEnumerator enumerator = FindProperty(-1);
            // Walks the entries from the one FindProperty gives for -1 until an enumerator without
            // Property, queuing a read for each id above 2000 not yet queued.
            for (PropertyEnumerator i = enumerator.MoveNext(); i.Property != null; i = i.MoveNext())
            {
                if (i.Property.Id > 2000)
                {
                    try { if (!optView.ActualStatus.ONL_RD_OptPar_Request.ContainsKey(i.Property.Id)) optView.ActualStatus.ONL_RD_OptPar_Request.Add(i.Property.Id, null); }
                    catch (Exception e1)
                    {
                        Debug.WriteLine("## REFRESH ALL OPT PARAMETERS ##");
                        Debug.WriteLine(e1.Message);
                        Debug.WriteLine(i.Property.Id);
                    }
                }
            }
            // Flag set once all reads are queued.
            optView.ActualStatus.ONL_RD_OptPar_Dictionary = true;
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

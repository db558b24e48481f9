// Stand-in for the commercial VisualHint.SmartPropertyGrid control (not its code), written from what the
// grid classes of DorveRel call: a tree of root categories, subcategories, managed properties and
// hyperlinks, drawn one row each (name | value) with a comments area below. A click on a value edits it
// (text box, or a drop-down for enums, bool, the "list" feel and DisplayedValuesNeeded); the edit raises
// PropertyChanging, ValueValidation, PropertyChanged and EndCommitChanges in that order. A click on a
// hyperlink raises HyperLinkPropertyClicked, a new selection PropertySelected. The look settings the code
// makes are kept; colours, column ratio, comments area and read-only greying are applied.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyGrid : UserControl, ISupportInitialize
    {
        public enum DrawManagers { OfficeXP, LightColorDrawManager, DotnetDrawManager, Office2007 }
        public enum TabKeyNavigationModes { Default, NextComponent, Grid, JumpBetweenPanelsAndControls, TabKeyLeavesAtExtremes }
        public enum DisableModes { AsEditor }
        public enum EllipsisModes { V1 }
        public enum ToolTipModes { ShowTextAlways }
        public enum ReadOnlyVisuals { Grayed }

        public delegate void PropertySelectedEventHandler(object sender, PropertySelectedEventArgs e);
        public event PropertySelectedEventHandler PropertySelected;

        internal readonly List<Property> Roots = new List<Property>();
        Property selected, tipRow;
        readonly VScrollBar scroll = new VScrollBar { Visible = false };
        readonly TextBox edText = new TextBox { Visible = false, BorderStyle = BorderStyle.None };
        readonly ComboBox edList = new ComboBox { Visible = false, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly ToolTip tip = new ToolTip();
        Property editing;
        const int Margin0 = 16, Indent = 10;

        public PropertyGrid()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            scroll.ValueChanged += delegate { EndEdit(true); Invalidate(); };
            edText.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; EndEdit(true); }
                else if (e.KeyCode == Keys.Escape) { e.SuppressKeyPress = true; EndEdit(false); }
            };
            edText.Leave += delegate { if (edText.Visible) EndEdit(true); };
            edList.SelectionChangeCommitted += delegate { EndEdit(true); };
            edList.DropDownClosed += delegate { if (edList.SelectedIndex >= 0) BeginInvoke((MethodInvoker)delegate { if (edList.Visible) EndEdit(true); }); };
            edList.Leave += delegate { if (edList.Visible) EndEdit(true); };
            Controls.AddRange(new Control[] { scroll, edText, edList });
        }

        #region look settings (kept; applied where a plain control can)
        public bool CommentsVisibility { get { return commentsVisibility; } set { commentsVisibility = value; Relayout(); } }
        bool commentsVisibility = true;
        public int CommentsHeight { get { return commentsHeight; } set { commentsHeight = value; Relayout(); } }
        int commentsHeight = 60;
        public Color CommentsBackColor { get; set; } = SystemColors.Control;
        public double LabelColumnWidthRatio { get { return ratio; } set { ratio = value; Relayout(); } }
        double ratio = 0.5;
        /// <summary>
        /// Stored only: no toolbar is drawn, whereas the library grid shows its toolbar when this
        /// is true.
        /// </summary>
        public bool ToolbarVisibility { get; set; }
        public Color SelectedBackColor { get; set; } = SystemColors.Highlight;
        public Color SelectedNotFocusedBackColor { get; set; } = SystemColors.Control;
        public Color HighlightedTextColor { get; set; } = SystemColors.HighlightText;
        public DrawManagers DrawingManager { get; set; } = DrawManagers.DotnetDrawManager;
        public TabKeyNavigationModes TabKeyNavigationMode { get; set; }
        public DisableModes DisableMode { get; set; }
        public EllipsisModes EllipsisMode { get; set; }
        public ToolTipModes ToolTipMode { get; set; }
        public ReadOnlyVisuals ReadOnlyVisual { get; set; }
        #endregion

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { Relayout(); }

        #region tree
        public PropertyEnumerator AppendRootCategory(int id, string name)
        {
            return Append(null, new Property(id, name) { IsCategory = true });
        }

        public PropertyEnumerator AppendSubCategory(PropertyEnumerator parent, int id, string name)
        {
            return Append(parent, new Property(id, name) { IsCategory = true });
        }

        /// <summary>Appends a typed row; a ReadOnlyAttribute makes it read-only, a PropertyValidatorAttribute checks edits.
        /// Throws when value doesn't convert to type.</summary>
        public PropertyEnumerator AppendManagedProperty(PropertyEnumerator parent, int id, string name, Type type, object value, string comment, params Attribute[] attributes)
        {
            Property p = new Property(id, name) { Comment = comment ?? "" };
            p.Value = new PropertyValue(p, type, value);
            foreach (Attribute a in attributes ?? new Attribute[0])
            {
                if (a is ReadOnlyAttribute ro) p.Value.ReadOnly = ro.IsReadOnly;
                if (a is PropertyValidatorAttribute v) p.Value.Validator = v;
            }
            return Append(parent, p);
        }

        /// <summary>Appends a clickable row; link is what the caller links it to (a help file path), the click
        /// itself only raises HyperLinkPropertyClicked.</summary>
        public PropertyEnumerator AppendHyperLinkProperty(PropertyEnumerator parent, int id, string name, string link)
        {
            return Append(parent, new Property(id, name) { IsHyperLink = true });
        }

        PropertyEnumerator Append(PropertyEnumerator parent, Property p)
        {
            Property under = parent == null ? null : parent.Property;
            p.Grid = this;
            p.Parent = under;
            List<Property> siblings = under == null ? Roots : under.Children;
            p.Index = siblings.Count;
            siblings.Add(p);
            Relayout();
            return new PropertyEnumerator(p);
        }

        public void Clear()
        {
            EndEdit(false);
            foreach (Property p in Roots) p.Grid = null;
            Roots.Clear();
            selected = null;
            scroll.Value = 0;
            Relayout();
        }

        public void RefreshProperties() { Relayout(); }

        public void ExpandAllProperties(bool expand)
        {
            for (PropertyEnumerator e = FirstProperty; e.Property != null; e = e.MoveNext()) e.Property.Expanded = expand;
            Relayout();
        }

        public void ExpandProperty(PropertyEnumerator e, bool expand)
        {
            if (e == null || e.Property == null) return;
            e.Property.Expanded = expand;
            Relayout();
        }

        /// <summary>The first row with this id (depth first), or null; -1 is the root, whose MoveNext is the first row.</summary>
        public PropertyEnumerator FindProperty(int id)
        {
            if (id == -1) return new PropertyEnumerator(this);
            for (PropertyEnumerator e = FirstProperty; e.Property != null; e = e.MoveNext())
                if (e.Property.Id == id) return e;
            return null;
        }

        public PropertyEnumerator FirstProperty { get { return new PropertyEnumerator(Roots.Count > 0 ? Roots[0] : null); } }

        public PropertyFeel GetRegisteredFeel(string name) { return name == "list" ? PropertyFeel.List : null; }
        #endregion

        #region events (the subclasses override these and call base)
        /// <summary>
        /// These hooks are empty and no public event is raised for them, only for PropertySelected;
        /// the library grid also offers them as events a form can subscribe to.
        /// </summary>
        protected virtual void OnPropertyChanging(PropertyChangingEventArgs e) { }
        protected virtual void OnValueValidation(ValueValidationEventArgs e) { }
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) { }
        protected virtual void OnEndCommitChanges(CommitChangesEventArgs e) { }
        protected virtual void OnHyperLinkPropertyClicked(PropertyHyperLinkClickedEventArgs e) { }
        protected virtual void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e) { }
        #endregion

        #region layout and drawing
        int RowH { get { return Font.Height + 6; } }
        int CommentsH { get { return commentsVisibility ? Math.Max(0, Math.Min(commentsHeight, ClientSize.Height / 2)) : 0; } }
        int RowsH { get { return ClientSize.Height - CommentsH; } }
        int RowsW { get { return ClientSize.Width - (scroll.Visible ? scroll.Width : 0); } }
        int SplitX { get { return Margin0 + (int)((RowsW - Margin0) * ratio); } }

        /// <summary>The rows shown: every row whose categories are all expanded.</summary>
        List<Property> Shown()
        {
            List<Property> l = new List<Property>();
            AddShown(Roots, l);
            return l;
        }

        void AddShown(List<Property> rows, List<Property> l)
        {
            foreach (Property p in rows)
            {
                l.Add(p);
                if (p.Expanded) AddShown(p.Children, l);
            }
        }

        void Relayout()
        {
            int fit = Math.Max(1, RowsH / RowH), n = Shown().Count;
            scroll.Visible = n > fit;
            scroll.Bounds = new Rectangle(ClientSize.Width - scroll.Width, 0, scroll.Width, Math.Max(0, RowsH));
            scroll.Maximum = Math.Max(0, n - 1);
            scroll.LargeChange = fit;
            if (scroll.Value > Math.Max(0, n - fit)) scroll.Value = Math.Max(0, n - fit);
            Invalidate();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); EndEdit(true); Relayout(); }

        Color CategoryColor
        {
            get
            {
                switch (DrawingManager)
                {
                    case DrawManagers.OfficeXP: return Color.FromArgb(221, 231, 238);
                    case DrawManagers.Office2007: return Color.FromArgb(213, 228, 242);
                    case DrawManagers.LightColorDrawManager: return Color.FromArgb(245, 245, 245);
                    default: return SystemColors.Control;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            Graphics g = pe.Graphics;
            g.Clear(BackColor);
            List<Property> rows = Shown();
            int h = RowH, w = RowsW, split = SplitX;
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Font link = new Font(Font, FontStyle.Underline))
            using (Pen line = new Pen(SystemColors.ControlLight))
            {
                for (int i = scroll.Value, y = 0; i < rows.Count && y < RowsH; i++, y += h)
                {
                    Property p = rows[i];
                    bool sel = p == selected;
                    Color selBack = ContainsFocus ? SelectedBackColor : SelectedNotFocusedBackColor;
                    Color fore = sel && ContainsFocus ? HighlightedTextColor : ForeColor;
                    int x = Margin0 + p.Level * Indent;
                    Fill(g, CategoryColor, 0, y, w, h);
                    if (p.IsCategory)
                    {
                        if (!p.BackColor.IsEmpty) Fill(g, p.BackColor, x, y, w - x, h);
                        if (sel) Fill(g, selBack, x, y, w - x, h);
                        if (p.Children.Count > 0)
                        {
                            g.DrawRectangle(SystemPens.ControlDark, x - 13, y + h / 2 - 4, 8, 8);
                            g.DrawLine(SystemPens.ControlText, x - 11, y + h / 2, x - 7, y + h / 2);
                            if (!p.Expanded) g.DrawLine(SystemPens.ControlText, x - 9, y + h / 2 - 2, x - 9, y + h / 2 + 2);
                        }
                        TextRenderer.DrawText(g, p.DisplayName, bold, new Rectangle(x, y, w - x, h), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        continue;
                    }
                    Color back = p.BackColor.IsEmpty ? BackColor : p.BackColor;
                    Fill(g, sel ? selBack : back, x, y, split - x, h);
                    Fill(g, back, split, y, w - split, h);
                    g.DrawLine(line, x, y + h - 1, w, y + h - 1);
                    if (p.IsHyperLink)
                    {
                        TextRenderer.DrawText(g, p.DisplayName, link, new Rectangle(x + 2, y, w - x - 2, h), sel && ContainsFocus ? fore : Color.Blue, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                        continue;
                    }
                    g.DrawLine(line, split, y, split, y + h);
                    TextRenderer.DrawText(g, p.DisplayName, Font, new Rectangle(x + 2, y, split - x - 2, h), fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    Color valueFore = p.Value.ReadOnly && ReadOnlyVisual == ReadOnlyVisuals.Grayed ? Color.DimGray : ForeColor;
                    TextRenderer.DrawText(g, p.Value.DisplayString, Font, new Rectangle(split + 3, y, w - split - 3, h), valueFore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
                if (CommentsH > 0)
                {
                    Rectangle c = new Rectangle(0, RowsH, ClientSize.Width, CommentsH);
                    Fill(g, CommentsBackColor, c.X, c.Y, c.Width, c.Height);
                    g.DrawLine(SystemPens.ControlDark, 0, c.Top, c.Right, c.Top);
                    if (selected != null)
                    {
                        TextRenderer.DrawText(g, selected.DisplayName, bold, new Rectangle(4, c.Top + 3, c.Width - 8, h), ForeColor, TextFormatFlags.EndEllipsis);
                        TextRenderer.DrawText(g, selected.Comment, Font, new Rectangle(4, c.Top + 3 + h, c.Width - 8, c.Height - h - 6), ForeColor, TextFormatFlags.WordBreak);
                    }
                }
            }
        }

        static void Fill(Graphics g, Color c, int x, int y, int w, int h)
        {
            using (SolidBrush b = new SolidBrush(c)) g.FillRectangle(b, x, y, w, h);
        }
        #endregion

        #region mouse, keys and editing
        Property RowAt(int y)
        {
            if (y < 0 || y >= RowsH) return null;
            List<Property> rows = Shown();
            int i = scroll.Value + y / RowH;
            return i < rows.Count ? rows[i] : null;
        }

        void SelectRow(Property p)
        {
            if (p == selected) return;
            selected = p;
            Invalidate();
            if (p != null && PropertySelected != null) PropertySelected(this, new PropertySelectedEventArgs(new PropertyEnumerator(p)));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            EndEdit(true);
            Focus();
            Property p = RowAt(e.Y);
            SelectRow(p);
            base.OnMouseDown(e);
            if (p == null || e.Button != MouseButtons.Left) return;
            int x = Margin0 + p.Level * Indent;
            if (p.IsCategory && (e.X < x || e.Clicks > 1)) { p.Expanded = !p.Expanded; Relayout(); }
            else if (p.IsHyperLink && e.X >= x) OnHyperLinkPropertyClicked(new PropertyHyperLinkClickedEventArgs(new PropertyEnumerator(p)));
            else if (p.Value != null && e.X >= SplitX) BeginEdit(p);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!scroll.Visible) return;
            int v = scroll.Value - Math.Sign(e.Delta) * 3;
            scroll.Value = Math.Max(0, Math.Min(v, scroll.Maximum - scroll.LargeChange + 1));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Property p = RowAt(e.Y);
            if (p == tipRow) return;
            tipRow = p;
            string text = p == null ? null : p.Value == null ? p.DisplayName : p.DisplayName + ": " + p.Value.DisplayString;
            tip.SetToolTip(this, text);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        protected override bool IsInputKey(Keys k) { return k == Keys.Up || k == Keys.Down || k == Keys.Left || k == Keys.Right || base.IsInputKey(k); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            List<Property> rows = Shown();
            int i = rows.IndexOf(selected);
            if (e.KeyCode == Keys.Down && i + 1 < rows.Count) i++;
            else if (e.KeyCode == Keys.Up && i > 0) i--;
            else if (selected == null) return;
            else if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right) { selected.Expanded = e.KeyCode == Keys.Right; Relayout(); }
            else if (e.KeyCode == Keys.Enter && selected.IsHyperLink) OnHyperLinkPropertyClicked(new PropertyHyperLinkClickedEventArgs(new PropertyEnumerator(selected)));
            else if (e.KeyCode == Keys.Enter && selected.Value != null) BeginEdit(selected);
            if (i < 0) return;
            SelectRow(rows[i]);
            if (i < scroll.Value) scroll.Value = i;
            else if (i >= scroll.Value + scroll.LargeChange && scroll.Visible) scroll.Value = i - scroll.LargeChange + 1;
        }

        /// <summary>Opens the editor on the value cell: a drop-down when DisplayedValuesNeeded gives values or the
        /// type has standard values (enum, bool), else a text box (a "list" feel without values also gets one).</summary>
        void BeginEdit(Property p)
        {
            if (p.Value.ReadOnly) return;
            DisplayedValuesNeededEventArgs a = new DisplayedValuesNeededEventArgs(new PropertyEnumerator(p));
            OnDisplayedValuesNeeded(a);
            string[] values = a.DisplayedValues != null && a.DisplayedValues.Length > 0 ? a.DisplayedValues : p.Value.StandardValues();
            int row = Shown().IndexOf(p) - scroll.Value;
            if (row < 0 || p.Grid != this) return;
            Rectangle r = new Rectangle(SplitX + 1, row * RowH, RowsW - SplitX - 1, RowH - 1);
            editing = p;
            string now = p.Value.DisplayString;
            if (values != null)
            {
                edList.Items.Clear();
                edList.Items.AddRange(values);
                edList.SelectedItem = now;
                edList.Bounds = r;
                edList.Visible = true;
                edList.Focus();
                edList.DroppedDown = true;
            }
            else
            {
                edText.Text = now;
                edText.Bounds = new Rectangle(r.X + 2, r.Y + (r.Height - edText.Height) / 2, r.Width - 2, edText.Height);
                edText.Visible = true;
                edText.Focus();
                edText.SelectAll();
            }
        }

        /// <summary>Closes the editor; with commit, a changed text goes through Commit.</summary>
        void EndEdit(bool commit)
        {
            Property p = editing;
            if (p == null) return;
            editing = null;
            string text = edList.Visible ? (edList.SelectedItem == null ? null : edList.SelectedItem.ToString()) : edText.Text;
            if (ContainsFocus) Focus();
            edList.Visible = edText.Visible = false;
            if (commit && text != null && text != p.Value.DisplayString) Commit(p, text);
        }

        /// <summary>An edit: PropertyChanging, then ValueValidation (Exception set when the text doesn't convert or is
        /// out of the validator's range, and the value stays), then the value is set, PropertyChanged, EndCommitChanges.</summary>
        void Commit(Property p, string text)
        {
            PropertyEnumerator en = new PropertyEnumerator(p);
            OnPropertyChanging(new PropertyChangingEventArgs(en));
            object v = null;
            Exception error = null;
            try
            {
                v = p.Value.Convert(text);
                if (p.Value.Validator != null) p.Value.Validator.Validator.Check(v);
            }
            catch (Exception x) { error = x.InnerException ?? x; }
            OnValueValidation(new ValueValidationEventArgs(en, error));
            if (error != null) return;
            p.Value.SetValue(v);
            OnPropertyChanged(new PropertyChangedEventArgs(en));
            OnEndCommitChanges(new CommitChangesEventArgs(en));
        }
        #endregion
    }
}

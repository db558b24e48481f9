// Stand-in for the commercial VisualHint.SmartPropertyGrid (not its code): the rows of the grid, the
// enumerator that walks them, the event arguments and the min/max validator attribute. Written from what
// the grid classes of DorveRel (PSDgui_CfgGrid, PSDgui_MotGrid, PSD_OPT_PGrid/PiGrid) call; only those members.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace VisualHint.SmartPropertyGrid
{
    /// <summary>One row: a category, a managed property (with a Value) or a hyperlink.</summary>
    public class Property
    {
        internal readonly List<Property> Children = new List<Property>();
        internal Property Parent;
        internal PropertyGrid Grid;
        internal bool IsCategory, IsHyperLink, Expanded = true;
        internal int Index;   // place among its siblings
        string displayName, comment = "";
        Color backColor = Color.Empty;

        internal Property(int id, string name) { Id = id; displayName = name; }

        public int Id { get; }
        /// <summary>Null for categories and hyperlinks.</summary>
        public PropertyValue Value { get; internal set; }
        public object Tag { get; set; }
        public PropertyFeel Feel { get; set; }
        public string DisplayName { get { return displayName; } set { displayName = value; Repaint(); } }
        public string Comment { get { return comment; } set { comment = value; Repaint(); } }
        /// <summary>Color.Empty draws the row in the grid's own colours.</summary>
        public Color BackColor { get { return backColor; } set { backColor = value; Repaint(); } }

        internal int Level { get { return Parent == null ? 0 : Parent.Level + 1; } }
        internal void Repaint() { if (Grid != null) Grid.Invalidate(); }
    }

    /// <summary>The typed value of a managed property.</summary>
    public class PropertyValue
    {
        readonly Property owner;
        object value;
        internal readonly Type ValueType;
        internal PropertyValidatorAttribute Validator;
        bool readOnly;

        internal PropertyValue(Property owner, Type type, object initValue)
        {
            this.owner = owner;
            ValueType = type;
            value = Convert(initValue);
        }

        public object GetValue() { return value; }

        /// <summary>Sets the value from code (no events); a value of another type is converted and throws when it doesn't fit.</summary>
        public void SetValue(object newValue) { value = Convert(newValue); owner.Repaint(); }

        public bool ReadOnly { get { return readOnly; } set { readOnly = value; owner.Repaint(); } }

        public string DisplayString { get { return ToText(value); } }

        internal TypeConverter Converter { get { return TypeDescriptor.GetConverter(ValueType); } }

        internal string ToText(object v)
        {
            if (v == null) return "";
            return Converter.ConvertToString(null, CultureInfo.CurrentCulture, v);
        }

        internal object Convert(object v)
        {
            if (v == null || ValueType.IsInstanceOfType(v)) return v;
            if (v is string s) return Converter.ConvertFromString(null, CultureInfo.CurrentCulture, s);
            if (ValueType.IsEnum) return Enum.ToObject(ValueType, v);
            return System.Convert.ChangeType(v, ValueType, CultureInfo.CurrentCulture);
        }

        /// <summary>The strings a drop-down offers for this type (enum names, True/False), or null.</summary>
        internal string[] StandardValues()
        {
            TypeConverter c = Converter;
            if (!c.GetStandardValuesSupported()) return null;
            List<string> l = new List<string>();
            foreach (object o in c.GetStandardValues()) l.Add(ToText(o));
            return l.ToArray();
        }
    }

    /// <summary>Points at one row; MoveNext walks the whole tree depth first. Property is null past the end.</summary>
    public class PropertyEnumerator
    {
        internal PropertyEnumerator(Property p) { Property = p; }

        // the root (FindProperty(-1)): no row of its own, MoveNext gives the first row
        internal PropertyEnumerator(PropertyGrid grid) { root = grid; }
        readonly PropertyGrid root;

        public Property Property { get; }

        public PropertyEnumerator MoveNext()
        {
            if (root != null) return root.FirstProperty;
            Property p = Property;
            if (p == null) return this;
            if (p.Children.Count > 0) return new PropertyEnumerator(p.Children[0]);
            while (p != null)
            {
                List<Property> siblings = p.Parent != null ? p.Parent.Children : (p.Grid != null ? p.Grid.Roots : null);
                if (siblings != null && p.Index + 1 < siblings.Count) return new PropertyEnumerator(siblings[p.Index + 1]);
                p = p.Parent;
            }
            return new PropertyEnumerator((Property)null);
        }
    }

    /// <summary>How a value is edited; the "list" feel edits through a drop-down list.</summary>
    public class PropertyFeel
    {
        internal static readonly PropertyFeel List = new PropertyFeel();
    }

    public class PropertyEventArgs : EventArgs
    {
        public PropertyEventArgs(PropertyEnumerator propEnum) { PropertyEnum = propEnum; }
        public PropertyEnumerator PropertyEnum { get; }
    }

    public class PropertyChangingEventArgs : PropertyEventArgs { public PropertyChangingEventArgs(PropertyEnumerator e) : base(e) { } }
    public class PropertyChangedEventArgs : PropertyEventArgs { public PropertyChangedEventArgs(PropertyEnumerator e) : base(e) { } }
    public class CommitChangesEventArgs : PropertyEventArgs { public CommitChangesEventArgs(PropertyEnumerator e) : base(e) { } }
    public class PropertySelectedEventArgs : PropertyEventArgs { public PropertySelectedEventArgs(PropertyEnumerator e) : base(e) { } }
    public class PropertyHyperLinkClickedEventArgs : PropertyEventArgs { public PropertyHyperLinkClickedEventArgs(PropertyEnumerator e) : base(e) { } }

    /// <summary>Raised before a drop-down opens; DisplayedValues, when set, are the strings it offers.</summary>
    public class DisplayedValuesNeededEventArgs : PropertyEventArgs
    {
        public DisplayedValuesNeededEventArgs(PropertyEnumerator e) : base(e) { }
        public string[] DisplayedValues { get; set; }
    }

    /// <summary>Raised for each edited value; Exception is set when the text doesn't convert or the validator refuses it.</summary>
    public class ValueValidationEventArgs : PropertyEventArgs
    {
        public ValueValidationEventArgs(PropertyEnumerator e, Exception exception) : base(e) { Exception = exception; }
        public Exception Exception { get; }
    }

    /// <summary>Names a validator class and its arguments, e.g. [PropertyValidator(typeof(PropertyValidatorMinMax), 0, 100)].</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyValidatorAttribute : Attribute
    {
        internal readonly PropertyValidatorMinMax Validator;
        public PropertyValidatorAttribute(Type validatorType, params object[] args)
        {
            Validator = (PropertyValidatorMinMax)Activator.CreateInstance(validatorType, args);
        }
    }

    /// <summary>Accepts values from min to max (both included), compared as numbers.</summary>
    public class PropertyValidatorMinMax
    {
        readonly object min, max;
        public PropertyValidatorMinMax(object min, object max) { this.min = min; this.max = max; }

        internal void Check(object value)
        {
            double v = System.Convert.ToDouble(value, CultureInfo.CurrentCulture);
            if (v < System.Convert.ToDouble(min) || v > System.Convert.ToDouble(max))
                throw new ArgumentOutOfRangeException(null, string.Format("The value must be between {0} and {1}.", min, max));
        }
    }
}

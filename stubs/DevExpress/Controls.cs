// Stand-in for DevExpress XtraReports (a report renderer no registry serves): the report controls
// (labels, tables, lines, page numbers), their data bindings and style flags.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>Which of a control's own style values win over its parent's.</summary>
    public class StylePriority
    {
        public StylePriority()
        {
            // These flags are only stored: the XRControl getters take an unset value from the
            // parent whatever the flags hold, whereas in XtraReports a false flag makes the
            // control use the inherited or style value over its own.
            UseFont = UseForeColor = UseBackColor = UseBorderColor = UseBorders = UsePadding = UseTextAlignment = true;
        }

        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBorders { get; set; }
        public bool UsePadding { get; set; }
        public bool UseTextAlignment { get; set; }
    }

    /// <summary>A collection that makes its owner the parent of each control added.</summary>
    public class XRCollection<T> : Collection<T> where T : XRControl
    {
        private readonly XRControl owner;

        internal XRCollection(XRControl owner)
        {
            this.owner = owner;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class XRControlCollection : XRCollection<XRControl>
    {
        internal XRControlCollection(XRControl owner) : base(owner) { }
    }

    /// <summary>Binds a property of a control (only "Text" is laid out) to a data member.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, null)
        {
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public void AddRange(XRBinding[] bindings)
        {
            foreach (XRBinding binding in bindings)
            {
                Add(binding);
            }
        }
    }

    /// <summary>
    /// Base of every report element. Style values not set on a control come from its parent.
    /// Positions and sizes are in hundredths of an inch, relative to the parent band.
    /// </summary>
    public class XRControl : Component
    {
        private Font font;
        private Color foreColor = Color.Empty;
        private Color backColor = Color.Empty;
        private Color borderColor = Color.Empty;
        private BorderSide? borders;
        private PaddingInfo? padding;
        private TextAlignment? textAlignment;
        private XRControlCollection controls;

        public XRControl()
        {
            Name = string.Empty;
            Text = string.Empty;
            Visible = true;
            StylePriority = new StylePriority();
            DataBindings = new XRBindingCollection();
        }

        public event PrintEventHandler BeforePrint;

        public string Name { get; set; }
        public virtual string Text { get; set; }
        public bool Visible { get; set; }
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        public StylePriority StylePriority { get; private set; }
        public XRBindingCollection DataBindings { get; private set; }
        internal XRControl Parent { get; set; }

        public float HeightF
        {
            get { return SizeF.Height; }
            set { SizeF = new SizeF(SizeF.Width, value); }
        }

        public XRControlCollection Controls
        {
            get { return controls ?? (controls = new XRControlCollection(this)); }
        }

        public Font Font
        {
            get { return font ?? (Parent != null ? Parent.Font : null); }
            set { font = value; }
        }

        public Color ForeColor
        {
            get { return foreColor.IsEmpty && Parent != null ? Parent.ForeColor : foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor.IsEmpty && Parent != null ? Parent.BackColor : backColor; }
            set { backColor = value; }
        }

        public Color BorderColor
        {
            get { return borderColor.IsEmpty && Parent != null ? Parent.BorderColor : borderColor; }
            set { borderColor = value; }
        }

        public BorderSide Borders
        {
            get { return borders ?? (Parent != null ? Parent.Borders : BorderSide.None); }
            set { borders = value; }
        }

        public PaddingInfo Padding
        {
            get { return padding ?? (Parent != null ? Parent.Padding : new PaddingInfo()); }
            set { padding = value; }
        }

        public TextAlignment TextAlignment
        {
            get { return textAlignment ?? (Parent != null ? Parent.TextAlignment : TextAlignment.TopLeft); }
            set { textAlignment = value; }
        }

        /// <summary>Every control of type T below this one (bands, rows and cells included).</summary>
        public IEnumerable<T> AllControls<T>() where T : XRControl
        {
            foreach (XRControl child in Children)
            {
                T match = child as T;
                if (match != null)
                {
                    yield return match;
                }
                foreach (T inner in child.AllControls<T>())
                {
                    yield return inner;
                }
            }
        }

        internal virtual IEnumerable<XRControl> Children
        {
            get { return controls ?? (IEnumerable<XRControl>)new XRControl[0]; }
        }

        internal bool RaiseBeforePrint()
        {
            PrintEventArgs e = new PrintEventArgs();
            if (BeforePrint != null)
            {
                BeforePrint(this, e);
            }
            return !e.Cancel;
        }
    }

    public class XRLabel : XRControl
    {
        public bool Multiline { get; set; }
        /// <summary>
        /// Stored only: the layout in this stub never reads it, while XtraReports shrinks a label
        /// whose text needs less height than the control was given.
        /// </summary>
        public bool CanShrink { get; set; }
    }

    /// <summary>Prints the page number and the page count of the printed document.</summary>
    public class XRPageInfo : XRLabel
    {
    }

    /// <summary>A horizontal rule across its bounds.</summary>
    public class XRLine : XRControl
    {
    }

    public class XRTableCell : XRLabel
    {
        public XRTableCell()
        {
            Weight = 1D;
        }

        /// <summary>Share of the row's width, relative to the other cells' weights.</summary>
        public double Weight { get; set; }
    }

    public class XRTableCellCollection : XRCollection<XRTableCell>
    {
        internal XRTableCellCollection(XRControl owner) : base(owner) { }
    }

    public class XRTableRow : XRControl
    {
        public XRTableRow()
        {
            Weight = 1D;
            Cells = new XRTableCellCollection(this);
        }

        /// <summary>Share of the table's height, relative to the other rows' weights.</summary>
        public double Weight { get; set; }
        public XRTableCellCollection Cells { get; private set; }

        internal override IEnumerable<XRControl> Children
        {
            get { return Cells; }
        }
    }

    public class XRTableRowCollection : XRCollection<XRTableRow>
    {
        internal XRTableRowCollection(XRControl owner) : base(owner) { }
    }

    public class XRTable : XRControl, ISupportInitialize
    {
        public XRTable()
        {
            Rows = new XRTableRowCollection(this);
        }

        public XRTableRowCollection Rows { get; private set; }

        internal override IEnumerable<XRControl> Children
        {
            get { return Rows; }
        }

        /// <summary>
        /// Both do nothing in this stub; in XtraReports they bracket a batch of row and cell
        /// changes so the table adjusts its layout once, at EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

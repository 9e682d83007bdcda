// Stand-in for DevExpress XtraReports (a report renderer no registry serves): the bands of a
// report, its grouping and sorting fields, and the report classes that walk their data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using DevExpress.DataAccess.ObjectBinding;

namespace DevExpress.XtraReports.UI
{
    public enum PageBreak { None, BeforeBand, AfterBand, BeforeBandExceptFirstEntry, AfterBandExceptLastEntry }

    public enum PrintOnPages { AllPages, NotWithReportHeader, NotWithReportFooter, NotWithReportHeaderAndReportFooter }

    public enum XRColumnSortOrder { None, Ascending, Descending }

    public class GroupField
    {
        public GroupField(string fieldName, XRColumnSortOrder sortOrder)
        {
            FieldName = fieldName;
            SortOrder = sortOrder;
        }

        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; }
    }

    public class GroupFieldCollection : Collection<GroupField>
    {
        public void AddRange(GroupField[] fields)
        {
            foreach (GroupField field in fields)
            {
                Add(field);
            }
        }
    }

    /// <summary>A horizontal strip of a report, printed once, per page, per group or per row.</summary>
    public class Band : XRControl
    {
        public PageBreak PageBreak { get; set; }
        public bool KeepTogether { get; set; }
        public bool KeepTogetherWithDetailReports { get; set; }
        public bool Expanded { get; set; }
    }

    public class BandCollection : XRCollection<Band>
    {
        internal BandCollection(XRControl owner) : base(owner) { }
    }

    public class DetailBand : Band
    {
        public DetailBand()
        {
            SortFields = new GroupFieldCollection();
        }

        public GroupFieldCollection SortFields { get; private set; }
    }

    public class TopMarginBand : Band { }

    public class BottomMarginBand : Band { }

    public class ReportHeaderBand : Band { }

    public class ReportFooterBand : Band { }

    public class PageHeaderBand : Band
    {
        public PrintOnPages PrintOn { get; set; }
    }

    public class PageFooterBand : Band
    {
        public PrintOnPages PrintOn { get; set; }
    }

    /// <summary>Printed before the rows of each group, a group being a run of equal field values.</summary>
    public class GroupHeaderBand : Band
    {
        public GroupHeaderBand()
        {
            GroupFields = new GroupFieldCollection();
        }

        public GroupFieldCollection GroupFields { get; private set; }
        public bool RepeatEveryPage { get; set; }
    }

    public class DataSourceRowEventArgs : EventArgs
    {
        public DataSourceRowEventArgs(int currentRow, int rowCount)
        {
            CurrentRow = currentRow;
            RowCount = rowCount;
        }

        public int CurrentRow { get; private set; }
        public int RowCount { get; private set; }
    }

    public delegate void DataSourceRowEventHandler(object sender, DataSourceRowEventArgs e);

    /// <summary>
    /// A band that holds bands and walks rows of data: the report itself, or a detail report
    /// whose DataMember names a list property of the enclosing report's current row.
    /// </summary>
    public class XtraReportBase : Band
    {
        internal IList Rows = new object[0];
        internal int Position;

        public XtraReportBase()
        {
            Bands = new BandCollection(this);
        }

        public event DataSourceRowEventHandler DataSourceRowChanged;

        public BandCollection Bands { get; private set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }

        public object GetCurrentRow()
        {
            return Position >= 0 && Position < Rows.Count ? Rows[Position] : null;
        }

        public object GetCurrentColumnValue(string columnName)
        {
            return ReportData.GetValue(GetCurrentRow(), columnName);
        }

        internal override IEnumerable<XRControl> Children
        {
            get { return Bands.Cast<XRControl>().Concat(base.Children); }
        }

        internal T Band<T>() where T : Band
        {
            return Bands.OfType<T>().FirstOrDefault();
        }

        internal void MoveTo(int position)
        {
            Position = position;
            if (DataSourceRowChanged != null)
            {
                DataSourceRowChanged(this, new DataSourceRowEventArgs(position, Rows.Count));
            }
        }

        internal XtraReportBase ParentReport
        {
            get
            {
                XRControl p = Parent;
                while (p != null && !(p is XtraReportBase))
                {
                    p = p.Parent;
                }
                return (XtraReportBase)p;
            }
        }

        /// <summary>The rows this band walks, taken from its own data source or its parent's row.</summary>
        internal IList LoadRows()
        {
            string member = DataMember ?? string.Empty;
            object own = ReportData.Unwrap(DataSource);
            XtraReportBase parent = ParentReport;
            if (own != null || parent == null)
            {
                return ReportData.ToList(ReportData.GetValue(own, member));
            }
            return ReportData.ToList(parent.Resolve(member));
        }

        /// <summary>Reads a data member path given from the report's root, from the innermost row it names.</summary>
        internal object Resolve(string path)
        {
            string own = this is XtraReport ? string.Empty : (DataMember ?? string.Empty);
            if (own.Length == 0 || path == own || path.StartsWith(own + ".", StringComparison.Ordinal))
            {
                if (path == own)
                {
                    return GetCurrentRow();
                }
                return ReportData.GetValue(GetCurrentRow(), own.Length == 0 ? path : path.Substring(own.Length + 1));
            }
            XtraReportBase parent = ParentReport;
            return parent != null ? parent.Resolve(path) : ReportData.GetValue(GetCurrentRow(), path);
        }
    }

    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }

    public class ReportComponentCollection : Collection<IComponent>
    {
        public void AddRange(IComponent[] components)
        {
            foreach (IComponent component in components)
            {
                Add(component);
            }
        }
    }

    /// <summary>
    /// A report: its bands are laid out on Letter pages (850 by 1100 hundredths of an inch) within its margins, one detail band per
    /// row of its data source, and the result is exported as PDF or shown by the web viewer.
    /// </summary>
    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        public XtraReport()
        {
            Margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);
            ComponentStorage = new ReportComponentCollection();
        }

        public event EventHandler DataSourceDemanded;

        public System.Drawing.Printing.Margins Margins { get; set; }
        public string Version { get; set; }
        public ReportComponentCollection ComponentStorage { get; private set; }

        public void ExportToPdf(string path)
        {
            PrintedDocument document = CreatePrintedDocument();
            using (FileStream stream = File.Create(path))
            {
                PdfWriter.Write(document, stream);
            }
        }

        internal PrintedDocument CreatePrintedDocument()
        {
            return new ReportLayout(this).Run();
        }

        internal void RaiseDataSourceDemanded()
        {
            if (DataSourceDemanded != null)
            {
                DataSourceDemanded(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// BeginInit and EndInit are empty in this stub, so setup bracketed by them takes effect at
        /// once, whereas XtraReports does deferred initialization work in EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Reads rows and values from the kinds of data a report is given.</summary>
    internal static class ReportData
    {
        /// <summary>A design-time source that only names a type holds no rows.</summary>
        internal static object Unwrap(object source)
        {
            ObjectDataSource ods = source as ObjectDataSource;
            if (ods != null)
            {
                source = ods.DataSource;
            }
            System.Windows.Forms.BindingSource bs = source as System.Windows.Forms.BindingSource;
            if (bs != null)
            {
                source = bs.DataSource is Type ? null : bs.List;
            }
            return source is Type ? null : source;
        }

        internal static IList ToList(object data)
        {
            data = Unwrap(data);
            if (data == null)
            {
                return new object[0];
            }
            DataSet set = data as DataSet;
            if (set != null)
            {
                data = set.Tables.Count > 0 ? set.Tables[0] : null;
            }
            IListSource listSource = data as IListSource;
            if (listSource != null)
            {
                return listSource.GetList();
            }
            IList list = data as IList;
            if (list != null)
            {
                return list;
            }
            if (data is IEnumerable && !(data is string))
            {
                return ((IEnumerable)data).Cast<object>().ToList();
            }
            return new[] { data };
        }

        internal static object GetValue(object row, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return row;
            }
            foreach (string part in path.Split('.'))
            {
                if (row == null)
                {
                    return null;
                }
                DataRow dataRow = row as DataRow;
                IDictionary dictionary = row as IDictionary;
                if (dataRow != null)
                {
                    row = dataRow.Table.Columns.Contains(part) ? dataRow[part] : null;
                }
                else if (dictionary != null)
                {
                    row = dictionary.Contains(part) ? dictionary[part] : null;
                }
                else
                {
                    PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(part, true);
                    if (property == null && row is IEnumerable && !(row is string))
                    {
                        // A list stands for its first item, as a header bound to a row field reads it.
                        object first = ((IEnumerable)row).Cast<object>().FirstOrDefault();
                        property = first == null ? null : TypeDescriptor.GetProperties(first).Find(part, true);
                        row = first;
                    }
                    row = property != null ? property.GetValue(row) : null;
                }
            }
            return row is DBNull ? null : row;
        }

        internal static string Format(object value, string formatString)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return string.IsNullOrEmpty(formatString)
                ? Convert.ToString(value, CultureInfo.CurrentCulture)
                : string.Format(CultureInfo.CurrentCulture, formatString, value);
        }
    }
}

// Stand-in for Microsoft.Office.Interop.Excel: opens a workbook read-only with ClosedXML and gives
// its sheets' used range cell by cell (1-based, relative to the range's top-left cell, as Interop).
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();
        /// <summary>No Excel process runs here, so there is nothing to end.</summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        /// <summary>Opens the file; the other Interop arguments (read-only, format, ...) change nothing here.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return new Workbook(new XLWorkbook(Filename));
        }
    }

    public class Workbook
    {
        private readonly XLWorkbook _book;
        public Workbook(XLWorkbook book) { _book = book; Sheets = new Sheets(book); }
        public Sheets Sheets { get; }
        /// <summary>Releases the file; nothing is saved (opened read-only).</summary>
        public void Close(object SaveChanges) { _book.Dispose(); }
    }

    public class Sheets
    {
        private readonly XLWorkbook _book;
        public Sheets(XLWorkbook book) { _book = book; }
        /// <summary>Sheets are numbered from 1.</summary>
        public object this[object index] { get { return new _Worksheet(_book.Worksheet((int)index)); } }
    }

    public class _Worksheet
    {
        private readonly IXLWorksheet _sheet;
        public _Worksheet(IXLWorksheet sheet) { _sheet = sheet; }
        public Range UsedRange { get { return new Range(_sheet.RangeUsed()); } }
    }

    public class Range
    {
        private readonly IXLRange _range;
        public Range(IXLRange range) { _range = range; }
        public Counted Rows { get { return new Counted(_range == null ? 0 : _range.RowCount()); } }
        public Counted Columns { get { return new Counted(_range == null ? 0 : _range.ColumnCount()); } }
        public Cells Cells { get { return new Cells(_range); } }
        /// <summary>The value of a one-cell range: null when the cell is empty.</summary>
        public object Value2 { get; private set; }

        internal static Range OfCell(IXLCell cell)
        {
            return new Range(null) { Value2 = cell.IsEmpty() ? null : cell.Value };
        }
    }

    public class Counted
    {
        public Counted(int count) { Count = count; }
        public int Count { get; }
    }

    public class Cells
    {
        private readonly IXLRange _range;
        public Cells(IXLRange range) { _range = range; }
        public object this[int row, int column] { get { return Range.OfCell(_range.Cell(row, column)); } }
    }
}

// Stand-in for DevExpress XtraReports (a report renderer no registry serves): lays a report's
// bands out on pages, one detail band per data row, as positioned text boxes and lines that the
// PDF export and the web viewer draw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    /// <summary>One text box, cell or line on a page, in report units from the page's top left.</summary>
    [Serializable]
    internal sealed class PrintedItem
    {
        public float X, Y, W, H;
        public string Text;
        public string FontName;
        public float FontSize;
        public bool Bold, Italic, Underline, Multiline, IsLine, IsPageInfo;
        public int ForeColor, BackColor, BorderColor;
        public BorderSide Borders;
        public TextAlignment Alignment;
        public float PadLeft, PadRight, PadTop, PadBottom;
    }

    [Serializable]
    internal sealed class PrintedPage
    {
        public List<PrintedItem> Items = new List<PrintedItem>();
    }

    [Serializable]
    internal sealed class PrintedDocument
    {
        public float PageWidth, PageHeight;
        public List<PrintedPage> Pages = new List<PrintedPage>();
    }

    internal sealed class ReportLayout
    {
        private readonly XtraReport report;
        private readonly PrintedDocument doc = new PrintedDocument();
        private readonly Dictionary<Band, int> printCount = new Dictionary<Band, int>();
        private readonly HashSet<XRControl> hidden = new HashSet<XRControl>();
        private readonly PageHeaderBand pageHeader;
        private readonly PageFooterBand pageFooter;
        private PrintedPage page;
        private List<PrintedItem> headerItems = new List<PrintedItem>();
        private float y, left, top, bottom;
        private bool pageHasBody, pendingBreak, footerOnPage;

        internal ReportLayout(XtraReport report)
        {
            this.report = report;
            pageHeader = report.Band<PageHeaderBand>();
            pageFooter = report.Band<PageFooterBand>();
        }

        internal PrintedDocument Run()
        {
            // Page size is fixed at 850 by 1100 units, 8.5 by 11 inches, in this stub; an
            // XtraReport takes it from its paper kind, orientation and page size settings.
            doc.PageWidth = 850;
            doc.PageHeight = 1100;
            left = report.Margins.Left;
            top = report.Margins.Top;
            bottom = doc.PageHeight - report.Margins.Bottom - (pageFooter != null && pageFooter.Visible ? pageFooter.HeightF : 0);
            report.Rows = report.LoadRows();
            report.Position = 0;
            report.RaiseDataSourceDemanded();
            StartPage();
            if (report.RaiseBeforePrint())
            {
                PrintBand(report.Band<ReportHeaderBand>(), true);
                PrintPageHeader();
                PrintBody(report);
            }
            PrintPageFooter();
            for (int i = 0; i < doc.Pages.Count; i++)
            {
                foreach (PrintedItem item in doc.Pages[i].Items.Where(it => it.IsPageInfo))
                {
                    // Page info always reads "page / count" in the current culture here;
                    // XtraReports' XRPageInfo prints what its page info kind and format settings
                    // ask for.
                    item.Text = string.Format(CultureInfo.CurrentCulture, "{0} / {1}", i + 1, doc.Pages.Count);
                }
            }
            return doc;
        }

        /// <summary>Prints a report's or detail report's groups, rows, nested detail reports and footer.</summary>
        private void PrintBody(XtraReportBase rb)
        {
            bool isRoot = rb == report;
            if (!isRoot)
            {
                rb.Rows = rb.LoadRows();
                rb.Position = 0;
                if (rb.Rows.Count == 0 || !rb.RaiseBeforePrint() || !rb.Visible)
                {
                    return;
                }
                PrintBand(rb.Band<ReportHeaderBand>(), true);
            }
            List<GroupHeaderBand> groups = rb.Bands.OfType<GroupHeaderBand>().ToList();
            DetailBand detail = rb.Band<DetailBand>();
            SortRows(rb, groups.SelectMany(g => g.GroupFields).Concat(detail != null ? detail.SortFields : Enumerable.Empty<GroupField>()));

            // A report with no data source at all prints its detail band once.
            int count = isRoot && rb.DataSource == null ? 1 : rb.Rows.Count;
            string[] lastKeys = new string[groups.Count];
            for (int i = 0; i < count; i++)
            {
                rb.MoveTo(i);
                string key = string.Empty;
                for (int g = 0; g < groups.Count; g++)
                {
                    foreach (GroupField field in groups[g].GroupFields)
                    {
                        key += "\u0001" + Convert.ToString(rb.GetCurrentColumnValue(field.FieldName), CultureInfo.InvariantCulture);
                    }
                    if (i == 0 || key != lastKeys[g])
                    {
                        PrintBand(groups[g], false);
                    }
                    lastKeys[g] = key;
                }
                PrintBand(detail, i == count - 1);
                foreach (DetailReportBand child in rb.Bands.OfType<DetailReportBand>().OrderBy(d => d.Level))
                {
                    PrintBody(child);
                }
            }
            rb.Position = Math.Max(0, count - 1);
            PrintBand(rb.Band<ReportFooterBand>(), true);
            if (isRoot)
            {
                footerOnPage = true;
                if (pageHeader != null && (pageHeader.PrintOn == PrintOnPages.NotWithReportFooter || pageHeader.PrintOn == PrintOnPages.NotWithReportHeaderAndReportFooter))
                {
                    page.Items.RemoveAll(headerItems.Contains);
                }
            }
        }

        private static void SortRows(XtraReportBase rb, IEnumerable<GroupField> fields)
        {
            IOrderedEnumerable<object> sorted = null;
            IEnumerable<object> rows = rb.Rows.Cast<object>();
            foreach (GroupField field in fields.Where(f => f.SortOrder != XRColumnSortOrder.None))
            {
                string name = field.FieldName;
                Func<object, object> key = row => ReportData.GetValue(row, name);
                bool descending = field.SortOrder == XRColumnSortOrder.Descending;
                sorted = sorted == null
                    ? (descending ? rows.OrderByDescending(key, ValueComparer.Instance) : rows.OrderBy(key, ValueComparer.Instance))
                    : (descending ? sorted.ThenByDescending(key, ValueComparer.Instance) : sorted.ThenBy(key, ValueComparer.Instance));
            }
            if (sorted != null)
            {
                rb.Rows = sorted.ToList();
            }
        }

        private void PrintBand(Band band, bool lastEntry)
        {
            if (band == null || !band.Visible || !band.RaiseBeforePrint() || !band.Visible)
            {
                return;
            }
            Fill(band, band.Parent as XtraReportBase ?? report);
            int count;
            printCount.TryGetValue(band, out count);
            printCount[band] = count + 1;
            if (pendingBreak
                || (band.PageBreak == PageBreak.BeforeBand && pageHasBody)
                || (band.PageBreak == PageBreak.BeforeBandExceptFirstEntry && count > 0)
                || (y + band.HeightF > bottom && pageHasBody))
            {
                BreakPage();
            }
            Emit(band, y);
            y += band.HeightF;
            pageHasBody = true;
            pendingBreak = band.PageBreak == PageBreak.AfterBand || (band.PageBreak == PageBreak.AfterBandExceptLastEntry && !lastEntry);
        }

        private void BreakPage()
        {
            PrintPageFooter();
            StartPage();
            PrintPageHeader();
        }

        private void StartPage()
        {
            page = new PrintedPage();
            doc.Pages.Add(page);
            y = top;
            pageHasBody = pendingBreak = footerOnPage = false;
        }

        private void PrintPageHeader()
        {
            headerItems = new List<PrintedItem>();
            if (pageHeader != null && pageHeader.Visible && pageHeader.RaiseBeforePrint())
            {
                Fill(pageHeader, report);
                int before = page.Items.Count;
                Emit(pageHeader, y);
                headerItems = page.Items.Skip(before).ToList();
                y += pageHeader.HeightF;
            }
        }

        private void PrintPageFooter()
        {
            bool skip = footerOnPage && pageFooter != null
                && (pageFooter.PrintOn == PrintOnPages.NotWithReportFooter || pageFooter.PrintOn == PrintOnPages.NotWithReportHeaderAndReportFooter);
            if (pageFooter != null && pageFooter.Visible && !skip && pageFooter.RaiseBeforePrint())
            {
                Fill(pageFooter, report);
                Emit(pageFooter, bottom);
            }
        }

        /// <summary>Sets each control's bound text from the current row, then lets its BeforePrint change it.</summary>
        private void Fill(XRControl parent, XtraReportBase data)
        {
            foreach (XRControl control in parent.Children)
            {
                if (control is XtraReportBase)
                {
                    continue;
                }
                // Only bindings of the Text property are applied in this stub; XtraReports applies
                // bindings to other bindable properties of a control as well.
                foreach (XRBinding binding in control.DataBindings.Where(b => b.PropertyName == "Text"))
                {
                    control.Text = ReportData.Format(data.Resolve(binding.DataMember), binding.FormatString);
                }
                hidden.Remove(control);
                if (!control.RaiseBeforePrint())
                {
                    hidden.Add(control);
                }
                Fill(control, data);
            }
        }

        private void Emit(Band band, float bandTop)
        {
            foreach (XRControl control in band.Controls)
            {
                Emit(control, left + control.LocationFloat.X, bandTop + control.LocationFloat.Y, control.SizeF.Width, control.SizeF.Height);
            }
        }

        private void Emit(XRControl control, float x, float top, float w, float h)
        {
            if (!control.Visible || hidden.Contains(control))
            {
                return;
            }
            XRTable table = control as XRTable;
            if (table == null)
            {
                page.Items.Add(MakeItem(control, x, top, w, h));
                return;
            }
            double rowWeights = table.Rows.Sum(r => r.Weight);
            float rowTop = top;
            foreach (XRTableRow row in table.Rows)
            {
                float rowHeight = rowWeights > 0 ? (float)(h * row.Weight / rowWeights) : 0;
                if (row.Visible && !hidden.Contains(row))
                {
                    double cellWeights = row.Cells.Sum(c => c.Weight);
                    float cellLeft = x;
                    foreach (XRTableCell cell in row.Cells)
                    {
                        float cellWidth = cellWeights > 0 ? (float)(w * cell.Weight / cellWeights) : 0;
                        Emit(cell, cellLeft, rowTop, cellWidth, rowHeight);
                        cellLeft += cellWidth;
                    }
                }
                rowTop += rowHeight;
            }
        }

        /// <summary>
        /// The item keeps the height its control was given, so text that needs more room is clipped
        /// when drawn, whereas XtraReports grows a label whose CanGrow is set, as it is by default.
        /// </summary>
        private static PrintedItem MakeItem(XRControl control, float x, float top, float w, float h)
        {
            Font font = control.Font;
            PaddingInfo padding = control.Padding;
            XRLabel label = control as XRLabel;
            return new PrintedItem
            {
                X = x, Y = top, W = w, H = h,
                Text = control.Text ?? string.Empty,
                FontName = font != null ? font.Name : "Arial",
                FontSize = font != null ? font.SizeInPoints : 9.75f,
                Bold = font != null && font.Bold,
                Italic = font != null && font.Italic,
                Underline = font != null && font.Underline,
                Multiline = label != null && label.Multiline,
                IsLine = control is XRLine,
                IsPageInfo = control is XRPageInfo,
                ForeColor = (control.ForeColor.IsEmpty ? Color.Black : control.ForeColor).ToArgb(),
                BackColor = control.BackColor.ToArgb(),
                BorderColor = (control.BorderColor.IsEmpty ? Color.Black : control.BorderColor).ToArgb(),
                Borders = control.Borders,
                Alignment = control.TextAlignment,
                PadLeft = padding.Left * padding.Scale,
                PadRight = padding.Right * padding.Scale,
                PadTop = padding.Top * padding.Scale,
                PadBottom = padding.Bottom * padding.Scale
            };
        }

        private sealed class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object a, object b)
            {
                if (a == null || b == null)
                {
                    return a == null ? (b == null ? 0 : -1) : 1;
                }
                if (a.GetType() == b.GetType() && a is IComparable)
                {
                    return ((IComparable)a).CompareTo(b);
                }
                return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
            }
        }
    }
}

/*
 * Takes newly made DevExpress report controls, sets their name, place, size, padding and optional
 * data binding, and returns the Table, Row and Cell controls so they nest in one expression, with
 * Cell calls inside Row and Row calls inside Table. Heading should follow Table, since it styles
 * the finished table.
 */
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Sets up the labels, tables, rows and cells of the report layouts written for this part
    /// (CartridgeLotReport, ExtendedPatientTestResultReport): position, size, padding, borders and
    /// the data member each value cell is bound to.
    /// </summary>
    internal static class ReportDesign
    {
        internal static void Label(XRLabel label, string name, string dataMember, float x, float y, float width, float height, TextAlignment alignment)
        {
            label.Name = name;
            label.LocationFloat = new PointFloat(x, y);
            label.SizeF = new SizeF(width, height);
            // PaddingInfo takes left, right, top, bottom and dpi, so the label gets 2 units on
            // each side and none above or below.
            label.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            label.TextAlignment = alignment;
            if (dataMember != null)
            {
                // With a null data source, the binding reads dataMember from the report's data
                // source. A null dataMember leaves the label's fixed text in place.
                label.DataBindings.Add(new XRBinding("Text", null, dataMember));
            }
        }

        internal static XRTable Table(XRTable table, string name, float x, float y, float width, float height, params XRTableRow[] rows)
        {
            table.Name = name;
            table.LocationFloat = new PointFloat(x, y);
            table.SizeF = new SizeF(width, height);
            table.BorderColor = Color.LightGray;
            table.Borders = BorderSide.All;
            table.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
            table.TextAlignment = TextAlignment.MiddleLeft;
            table.Rows.AddRange(rows);
            return table;
        }

        internal static void Heading(XRTable table)
        {
            table.BackColor = Color.LightGray;
            table.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
        }

        internal static XRTableRow Row(XRTableRow row, string name, params XRTableCell[] cells)
        {
            row.Name = name;
            // Every row gets weight 1, so the rows share the table height evenly.
            row.Weight = 1D;
            row.Cells.AddRange(cells);
            return row;
        }

        internal static XRTableCell Cell(XRTableCell cell, string name, string text, string dataMember, double weight)
        {
            cell.Name = name;
            cell.Text = text ?? string.Empty;
            // Weights are shares of the row width. For example, cells of weight 1 and 3 take a
            // quarter and three quarters of the row.
            cell.Weight = weight;
            // StartsWith is case-sensitive, so only names beginning with lowercase "lbl" get the
            // bold font. A null name throws here.
            if (name.StartsWith("lbl"))
            {
                cell.Font = new Font("Calibri", 10.5F, FontStyle.Bold);
            }
            if (dataMember != null)
            {
                cell.DataBindings.Add(new XRBinding("Text", null, dataMember));
            }
            return cell;
        }
    }
}

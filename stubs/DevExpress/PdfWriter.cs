// Stand-in for DevExpress XtraReports (a report renderer no registry serves): writes a laid-out
// report as a plain PDF 1.4 file, text in the standard Helvetica fonts, with cell fills, borders
// and lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    internal static class PdfWriter
    {
        // Report units are hundredths of an inch; PDF units are points (1/72 inch).
        private const float Pt = 0.72f;
        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        internal static void Write(PrintedDocument doc, Stream output)
        {
            List<string> objects = new List<string>();
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add(null); // the page tree, written once the page objects are numbered
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
            List<int> pageIds = new List<int>();
            float width = doc.PageWidth * Pt, height = doc.PageHeight * Pt;
            foreach (PrintedPage page in doc.Pages.DefaultIfEmpty(new PrintedPage()))
            {
                string content = PageContent(page, height);
                objects.Add(string.Format(CultureInfo.InvariantCulture, "<< /Length {0} >>\nstream\n{1}\nendstream", Latin1.GetByteCount(content), content));
                objects.Add(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>",
                    width, height, objects.Count));
                pageIds.Add(objects.Count);
            }
            objects[1] = string.Format(CultureInfo.InvariantCulture, "<< /Type /Pages /Kids [{0}] /Count {1} >>",
                string.Join(" ", pageIds.Select(id => id + " 0 R")), pageIds.Count);

            MemoryStream buffer = new MemoryStream();
            List<long> offsets = new List<long>();
            WriteText(buffer, "%PDF-1.4\n");
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(buffer.Position);
                WriteText(buffer, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n{1}\nendobj\n", i + 1, objects[i]));
            }
            long xref = buffer.Position;
            StringBuilder tail = new StringBuilder();
            tail.AppendFormat(CultureInfo.InvariantCulture, "xref\n0 {0}\n0000000000 65535 f \n", objects.Count + 1);
            foreach (long offset in offsets)
            {
                tail.AppendFormat(CultureInfo.InvariantCulture, "{0:0000000000} 00000 n \n", offset);
            }
            tail.AppendFormat(CultureInfo.InvariantCulture, "trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objects.Count + 1, xref);
            WriteText(buffer, tail.ToString());
            buffer.WriteTo(output);
        }

        private static void WriteText(Stream stream, string text)
        {
            byte[] bytes = Latin1.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string PageContent(PrintedPage page, float pageHeight)
        {
            StringBuilder s = new StringBuilder();
            foreach (PrintedItem item in page.Items)
            {
                float x = item.X * Pt, w = item.W * Pt, h = item.H * Pt, top = pageHeight - item.Y * Pt;
                Color back = Color.FromArgb(item.BackColor);
                if (back.A > 0 && !item.IsLine)
                {
                    s.AppendFormat(CultureInfo.InvariantCulture, "{0} rg {1:0.##} {2:0.##} {3:0.##} {4:0.##} re f\n", Rgb(back), x, top - h, w, h);
                }
                string stroke = Rgb(Color.FromArgb(item.IsLine ? item.ForeColor : item.BorderColor));
                if (item.IsLine)
                {
                    Line(s, stroke, x, top - h / 2, x + w, top - h / 2);
                    continue;
                }
                if ((item.Borders & BorderSide.Top) != 0) Line(s, stroke, x, top, x + w, top);
                if ((item.Borders & BorderSide.Bottom) != 0) Line(s, stroke, x, top - h, x + w, top - h);
                if ((item.Borders & BorderSide.Left) != 0) Line(s, stroke, x, top, x, top - h);
                if ((item.Borders & BorderSide.Right) != 0) Line(s, stroke, x + w, top, x + w, top - h);
                Text(s, item, x, top, w, h);
            }
            return s.ToString();
        }

        private static void Line(StringBuilder s, string rgb, float x1, float y1, float x2, float y2)
        {
            s.AppendFormat(CultureInfo.InvariantCulture, "{0} RG 0.5 w {1:0.##} {2:0.##} m {3:0.##} {4:0.##} l S\n", rgb, x1, y1, x2, y2);
        }

        /// <summary>Writes the text in lines that fit the box (widths estimated from the font size).</summary>
        private static void Text(StringBuilder s, PrintedItem item, float x, float top, float w, float h)
        {
            if (string.IsNullOrEmpty(item.Text))
            {
                return;
            }
            float size = item.FontSize > 0 ? item.FontSize : 9.75f;
            float charWidth = size * (item.Bold ? 0.53f : 0.5f);
            float innerLeft = x + item.PadLeft * Pt, innerWidth = Math.Max(charWidth, w - (item.PadLeft + item.PadRight) * Pt);
            float innerTop = top - item.PadTop * Pt, innerHeight = h - (item.PadTop + item.PadBottom) * Pt;
            int perLine = Math.Max(1, (int)(innerWidth / charWidth));
            float leading = size * 1.15f;
            int maxLines = Math.Max(1, (int)(innerHeight / leading));
            List<string> lines = Wrap(item.Text, perLine).Take(maxLines).ToList();

            string align = item.Alignment.ToString();
            float blockHeight = lines.Count * leading;
            float firstBaseline = align.StartsWith("Top") ? innerTop - size
                : align.StartsWith("Bottom") ? innerTop - innerHeight + blockHeight - size
                : innerTop - (innerHeight - blockHeight) / 2 - size;
            s.AppendFormat(CultureInfo.InvariantCulture, "{0} rg\n", Rgb(Color.FromArgb(item.ForeColor)));
            for (int i = 0; i < lines.Count; i++)
            {
                float textWidth = lines[i].Length * charWidth;
                float lineX = align.EndsWith("Center") ? innerLeft + (innerWidth - textWidth) / 2
                    : align.EndsWith("Right") ? innerLeft + innerWidth - textWidth
                    : innerLeft;
                s.AppendFormat(CultureInfo.InvariantCulture, "BT /{0} {1:0.##} Tf {2:0.##} {3:0.##} Td ({4}) Tj ET\n",
                    item.Bold ? "F2" : "F1", size, lineX, firstBaseline - i * leading, Escape(lines[i]));
            }
        }

        private static IEnumerable<string> Wrap(string text, int perLine)
        {
            foreach (string paragraph in text.Replace("\r", string.Empty).Split('\n'))
            {
                string line = string.Empty;
                foreach (string word in paragraph.Split(' '))
                {
                    string candidate = line.Length == 0 ? word : line + " " + word;
                    if (candidate.Length <= perLine || line.Length == 0)
                    {
                        line = candidate;
                    }
                    else
                    {
                        yield return line;
                        line = word;
                    }
                    while (line.Length > perLine)
                    {
                        yield return line.Substring(0, perLine);
                        line = line.Substring(perLine);
                    }
                }
                yield return line;
            }
        }

        private static string Escape(string text)
        {
            StringBuilder s = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '(' || c == ')')
                {
                    s.Append('\\');
                }
                // Any character below 32 or above 255 is printed as '?', because the text uses the
                // standard Helvetica fonts and embeds none. DevExpress's own PDF export embeds the
                // fonts it uses, so such characters keep their shape there.
                s.Append(c < 32 || c > 255 ? '?' : c);
            }
            return s.ToString();
        }

        private static string Rgb(Color c)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###}", c.R / 255f, c.G / 255f, c.B / 255f);
        }
    }
}

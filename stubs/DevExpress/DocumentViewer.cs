// Stand-in for DevExpress XtraReports (a report renderer no registry serves): the web document
// viewer. It shows a report's laid-out pages as HTML, one page at a time, under a toolbar (search,
// print, page navigation, PDF export). The rendered document is handed to the page's
// CacheReportDocument handler, and a post-back (the export button) gets it back through
// RestoreReportDocumentFromCache.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Web
{
    internal enum ToolbarItemKind { Search, Separator, PrintReport, PrintPage, FirstPage, PreviousPage, PageLabel, PageNumber, OfLabel, PageCount, NextPage, LastPage, SaveToDisk }

    public class ReportToolbarItem
    {
        internal ToolbarItemKind Kind;
    }

    public class ReportToolbarButton : ReportToolbarItem
    {
        public string ToolTip { get; set; }
    }

    public class ReportToolbarLabel : ReportToolbarItem
    {
        public string Text { get; set; }
    }

    public class ReportToolbarItemCollection : Collection<ReportToolbarItem>
    {
    }

    public class CacheReportDocumentEventArgs : EventArgs
    {
        private readonly PrintedDocument document;

        internal CacheReportDocumentEventArgs(PrintedDocument document)
        {
            this.document = document;
        }

        public string Key { get; set; }

        public MemoryStream SaveDocumentToMemoryStream()
        {
            MemoryStream stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, document);
            stream.Position = 0;
            return stream;
        }
    }

    public class RestoreReportDocumentFromCacheEventArgs : EventArgs
    {
        internal RestoreReportDocumentFromCacheEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
        internal PrintedDocument Document { get; private set; }

        public void RestoreDocumentFromStream(Stream stream)
        {
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }
            Document = (PrintedDocument)new BinaryFormatter().Deserialize(stream);
        }
    }

    public class ASPxDocumentViewer : WebControl
    {
        private PrintedDocument document;

        public ASPxDocumentViewer() : base(HtmlTextWriterTag.Div)
        {
            ToolbarItems = new ReportToolbarItemCollection();
            // The default toolbar, in the order the report page looks its items up by index.
            AddButton(ToolbarItemKind.Search, "Search");
            Add(new ReportToolbarItem(), ToolbarItemKind.Separator);
            AddButton(ToolbarItemKind.PrintReport, "Print the report");
            AddButton(ToolbarItemKind.PrintPage, "Print the current page");
            Add(new ReportToolbarItem(), ToolbarItemKind.Separator);
            AddButton(ToolbarItemKind.FirstPage, "First Page");
            AddButton(ToolbarItemKind.PreviousPage, "Previous Page");
            Add(new ReportToolbarLabel { Text = "Page" }, ToolbarItemKind.PageLabel);
            Add(new ReportToolbarItem(), ToolbarItemKind.PageNumber);
            Add(new ReportToolbarLabel { Text = "of" }, ToolbarItemKind.OfLabel);
            Add(new ReportToolbarItem(), ToolbarItemKind.PageCount);
            AddButton(ToolbarItemKind.NextPage, "Next Page");
            AddButton(ToolbarItemKind.LastPage, "Last Page");
            Add(new ReportToolbarItem(), ToolbarItemKind.Separator);
            // Unlike the XtraReports default toolbar, this one has no export-format list or
            // save-to-window button, so SaveToDisk is the only export it offers.
            AddButton(ToolbarItemKind.SaveToDisk, "Export a report and save it to the disk");
        }

        public event EventHandler<CacheReportDocumentEventArgs> CacheReportDocument;
        public event EventHandler<RestoreReportDocumentFromCacheEventArgs> RestoreReportDocumentFromCache;

        public XtraReport Report { get; set; }
        public ReportToolbarItemCollection ToolbarItems { get; private set; }

        private string KeyField { get { return UniqueID + "$key"; } }
        private string ExportField { get { return UniqueID + "$export"; } }

        private void AddButton(ToolbarItemKind kind, string toolTip)
        {
            Add(new ReportToolbarButton { ToolTip = toolTip }, kind);
        }

        private void Add(ReportToolbarItem item, ToolbarItemKind kind)
        {
            item.Kind = kind;
            ToolbarItems.Add(item);
        }

        /// <summary>On a post-back the document comes back from the page's cache; the export button sends it as PDF.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!Page.IsPostBack)
            {
                return;
            }
            string key = Page.Request.Form[KeyField];
            if (!string.IsNullOrEmpty(key) && RestoreReportDocumentFromCache != null)
            {
                RestoreReportDocumentFromCacheEventArgs args = new RestoreReportDocumentFromCacheEventArgs(key);
                RestoreReportDocumentFromCache(this, args);
                document = args.Document;
            }
            if (document != null && Page.Request.Form[ExportField] != null)
            {
                HttpResponse response = Page.Response;
                response.Clear();
                // Export here always produces PDF, sent as an attachment named Report.pdf; the
                // XtraReports viewer lets the user choose the export format on its toolbar.
                response.ContentType = "application/pdf";
                response.AddHeader("Content-Disposition", "attachment; filename=Report.pdf");
                PdfWriter.Write(document, response.OutputStream);
                response.End();
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (document == null && Report != null)
            {
                document = Report.CreatePrintedDocument();
            }
            string key = null;
            if (document != null && CacheReportDocument != null)
            {
                CacheReportDocumentEventArgs args = new CacheReportDocumentEventArgs(document);
                CacheReportDocument(this, args);
                key = args.Key;
            }
            int pages = document != null ? document.Pages.Count : 0;
            string id = ClientID;
            writer.Write("<div id=\"" + id + "\" class=\"dxrd-viewer\">");
            writer.Write("<input type=\"hidden\" name=\"" + KeyField + "\" value=\"" + HttpUtility.HtmlAttributeEncode(key ?? string.Empty) + "\" />");
            writer.Write("<script type=\"text/javascript\">function " + id + "_go(n){var p=document.querySelectorAll('#" + id
                + " .dxrd-page');if(n<0)n=0;if(n>=p.length)n=p.length-1;for(var i=0;i<p.length;i++)p[i].style.display=i==n?'block':'none';"
                + "var s=document.getElementById('" + id + "_num');if(s)s.value=n+1;window['" + id + "_n']=n;}"
                + "function " + id + "_cur(){return window['" + id + "_n']||0;}"
                + "function " + id + "_print(all){var p=document.querySelectorAll('#" + id + " .dxrd-page');if(all)for(var i=0;i<p.length;i++)p[i].style.display='block';"
                + "window.print();" + id + "_go(" + id + "_cur());}</script>");
            writer.Write("<div class=\"dxrd-toolbar\" style=\"padding:4px;border-bottom:1px solid #ccc;font:13px Arial\">");
            foreach (ReportToolbarItem item in ToolbarItems)
            {
                RenderToolbarItem(writer, item, id, pages);
            }
            writer.Write("</div><div style=\"background:#eee;padding:8px\">");
            if (document != null)
            {
                // Every page is written into the HTML at once and the toolbar script only toggles
                // which one is displayed; the XtraReports viewer fetches pages from the server by
                // callbacks instead.
                for (int i = 0; i < pages; i++)
                {
                    RenderPage(writer, document, document.Pages[i], i == 0);
                }
            }
            writer.Write("</div></div>");
        }

        private void RenderToolbarItem(HtmlTextWriter writer, ReportToolbarItem item, string id, int pages)
        {
            ReportToolbarButton button = item as ReportToolbarButton;
            ReportToolbarLabel label = item as ReportToolbarLabel;
            string script = null;
            switch (item.Kind)
            {
                case ToolbarItemKind.Separator: writer.Write("<span style=\"margin:0 6px;color:#aaa\">|</span>"); return;
                case ToolbarItemKind.PageNumber: writer.Write("<input id=\"" + id + "_num\" size=\"3\" value=\"1\" onchange=\"" + id + "_go(this.value-1)\" />"); return;
                case ToolbarItemKind.PageCount: writer.Write("<span> " + pages.ToString(CultureInfo.InvariantCulture) + " </span>"); return;
                // Search here uses the browser's window.find on the displayed HTML, not the search
                // dialog of the XtraReports viewer.
                case ToolbarItemKind.Search: script = "var t=prompt(this.title);if(t)window.find(t);"; break;
                case ToolbarItemKind.PrintReport: script = id + "_print(true);"; break;
                case ToolbarItemKind.PrintPage: script = id + "_print(false);"; break;
                case ToolbarItemKind.FirstPage: script = id + "_go(0);"; break;
                case ToolbarItemKind.PreviousPage: script = id + "_go(" + id + "_cur()-1);"; break;
                case ToolbarItemKind.NextPage: script = id + "_go(" + id + "_cur()+1);"; break;
                case ToolbarItemKind.LastPage: script = id + "_go(" + pages.ToString(CultureInfo.InvariantCulture) + "-1);"; break;
            }
            if (label != null)
            {
                writer.Write("<span> " + HttpUtility.HtmlEncode(label.Text) + " </span>");
            }
            else if (item.Kind == ToolbarItemKind.SaveToDisk)
            {
                writer.Write("<input type=\"submit\" name=\"" + ExportField + "\" value=\"PDF\" title=\"" + HttpUtility.HtmlAttributeEncode(button.ToolTip) + "\" />");
            }
            else if (button != null)
            {
                writer.Write("<button type=\"button\" title=\"" + HttpUtility.HtmlAttributeEncode(button.ToolTip) + "\" onclick=\"" + script + "\">"
                    + HttpUtility.HtmlEncode(ButtonText(item.Kind)) + "</button>");
            }
        }

        private static string ButtonText(ToolbarItemKind kind)
        {
            switch (kind)
            {
                case ToolbarItemKind.PrintReport: return "Print";
                case ToolbarItemKind.PrintPage: return "Print page";
                case ToolbarItemKind.FirstPage: return "|<";
                case ToolbarItemKind.PreviousPage: return "<";
                case ToolbarItemKind.NextPage: return ">";
                case ToolbarItemKind.LastPage: return ">|";
                default: return kind.ToString();
            }
        }

        /// <summary>Draws one page: each item as a box placed where the layout put it (report units to pixels at 96 dpi).</summary>
        private static void RenderPage(HtmlTextWriter writer, PrintedDocument doc, PrintedPage page, bool visible)
        {
            writer.Write(string.Format(CultureInfo.InvariantCulture,
                "<div class=\"dxrd-page\" style=\"display:{0};position:relative;width:{1:0.#}px;height:{2:0.#}px;margin:0 auto 8px;background:#fff;box-shadow:0 0 4px #999;overflow:hidden;page-break-after:always\">",
                visible ? "block" : "none", Px(doc.PageWidth), Px(doc.PageHeight)));
            foreach (PrintedItem item in page.Items)
            {
                string align = item.Alignment.ToString();
                string style = string.Format(CultureInfo.InvariantCulture,
                    "position:absolute;box-sizing:border-box;left:{0:0.#}px;top:{1:0.#}px;width:{2:0.#}px;height:{3:0.#}px;",
                    Px(item.X), Px(item.Y), Px(item.W), Px(item.H));
                if (item.IsLine)
                {
                    style += string.Format(CultureInfo.InvariantCulture, "border-top:1px solid {0};margin-top:{1:0.#}px;height:0;", Css(item.ForeColor), Px(item.H) / 2);
                    writer.Write("<div style=\"" + style + "\"></div>");
                    continue;
                }
                style += string.Format(CultureInfo.InvariantCulture,
                    "padding:{0:0.#}px {1:0.#}px {2:0.#}px {3:0.#}px;font-family:'{4}',sans-serif;font-size:{5:0.##}pt;font-weight:{6};font-style:{7};text-decoration:{8};color:{9};background:{10};display:flex;flex-direction:column;justify-content:{11};text-align:{12};white-space:{13};overflow:hidden;",
                    Px(item.PadTop), Px(item.PadRight), Px(item.PadBottom), Px(item.PadLeft), item.FontName.Replace("'", string.Empty), item.FontSize,
                    item.Bold ? "bold" : "normal", item.Italic ? "italic" : "normal", item.Underline ? "underline" : "none",
                    Css(item.ForeColor), Css(item.BackColor),
                    align.StartsWith("Top") ? "flex-start" : align.StartsWith("Bottom") ? "flex-end" : "center",
                    align.EndsWith("Center") ? "center" : align.EndsWith("Right") ? "right" : "left",
                    item.Multiline ? "pre-wrap" : "normal");
                foreach (BorderSide side in new[] { BorderSide.Left, BorderSide.Top, BorderSide.Right, BorderSide.Bottom })
                {
                    if ((item.Borders & side) != 0)
                    {
                        // Every border is drawn 1px solid in this stub; XtraReports also applies
                        // the control's border width and dash style.
                        style += "border-" + side.ToString().ToLowerInvariant() + ":1px solid " + Css(item.BorderColor) + ";";
                    }
                }
                writer.Write("<div style=\"" + style + "\">" + HttpUtility.HtmlEncode(item.Text) + "</div>");
            }
            writer.Write("</div>");
        }

        private static float Px(float units)
        {
            return units * 0.96f;
        }

        private static string Css(int argb)
        {
            Color c = Color.FromArgb(argb);
            return c.A == 0 ? "transparent" : string.Format(CultureInfo.InvariantCulture, "rgba({0},{1},{2},{3:0.##})", c.R, c.G, c.B, c.A / 255f);
        }
    }
}

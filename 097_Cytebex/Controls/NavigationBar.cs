using System;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace Cytebex.POC.DM.Web.Controls
{
    /// <summary>
    /// The navigation of Default.aspx: one link for each content control this assembly holds
    /// for Default.aspx; a link posts back as "NavigationBar" with the panel's name, and
    /// Default.aspx loads "<Name>ContentControl".
    /// </summary>
    public class NavigationBar : Control
    {
        private const string SUFFIX = "ContentControl";

        public string StartupScript
        {
            get { return string.Empty; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            var panels = typeof(BaseContentControl).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(BaseContentControl)) && t != typeof(ChartsContentControl))
                .Select(t => t.Name.Substring(0, t.Name.Length - SUFFIX.Length));
            foreach (string panel in panels)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:__doPostBack('NavigationBar','" + panel + "')");
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                writer.WriteEncodedText(panel);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
            RenderChildren(writer);
        }
    }
}

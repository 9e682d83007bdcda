using System;
using System.Web;
using System.Web.UI;

namespace Cytebex.POC.DM.Web.Controls
{
    /// <summary>
    /// The bar at the top of Default.aspx: the product's name, the signed-in user and the logout
    /// link, which posts back as "Logout" (Default.aspx signs the user out).
    /// </summary>
    public class GlobalHeaderBar : Control
    {
        public string StartupScript
        {
            get { return string.Empty; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.Write("Info HQ");
            writer.RenderEndTag();
            writer.Write(" ");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.WriteEncodedText(Page.User.Identity.Name);
            writer.RenderEndTag();
            writer.Write(" ");
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:__doPostBack('Logout','')");
            writer.RenderBeginTag(HtmlTextWriterTag.A);
            writer.Write("Logout");
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}

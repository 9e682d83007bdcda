/*
 * Behaves like an ASP.NET Label but renders its outer element as an h1 tag instead of a span.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Cytebex.POC.DM.UserControlService
{
    /// <summary>
    /// Add additional control for swithcing between h1 or label
    /// so that we do not need to create HyperLink class
    /// </summary>
    internal class H1Label : Label
    {
        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.H1; }
        }
    }
}

using System.Web;

namespace Cytebex.POC.DM.TemplateService
{
    /// <summary>
    /// Encodes text that users or devices entered before it is shown in a page, so that markup in
    /// it is displayed and not run.
    /// </summary>
    public static class HTMLTagEncoder
    {
        public static string Encode(string value)
        {
            return HttpUtility.HtmlEncode(value);
        }
    }
}

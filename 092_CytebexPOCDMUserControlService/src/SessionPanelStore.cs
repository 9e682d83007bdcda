using System.Web;

namespace Cytebex.POC.DM.UserControlService
{
    /// <summary>
    /// Keeps a panel in the user's session, so the requests of one user share it and other users
    /// have their own. Outside a web request there is no session, and nothing is kept.
    /// </summary>
    internal static class SessionPanelStore
    {
        internal static T Get<T>(string key) where T : class
        {
            HttpContext ctx = HttpContext.Current;
            return (ctx != null && ctx.Session != null) ? ctx.Session[key] as T : null;
        }

        internal static void Set(string key, object panel)
        {
            HttpContext ctx = HttpContext.Current;
            if (ctx != null && ctx.Session != null)
                ctx.Session[key] = panel;
        }
    }
}

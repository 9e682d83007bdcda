using System;
using System.Web.UI;

namespace Cytebex.POC.DM.Web.Controls
{
    /// <summary>
    /// A content control: what Default.aspx shows in its content panel for the panel chosen in the
    /// navigation bar. Default.aspx creates it by name ("<Name>ContentControl") and registers its
    /// StartupScript.
    /// </summary>
    public class BaseContentControl : Control, INamingContainer
    {
        /// <summary>
        /// The script the page runs once the control is on it; the controls here render on the
        /// server, so they need none.
        /// </summary>
        public virtual string StartupScript
        {
            get { return string.Empty; }
        }
    }
}

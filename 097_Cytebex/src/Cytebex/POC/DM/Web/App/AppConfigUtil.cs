using System;
using System.Reflection;

namespace Cytebex.POC.DM.Web.App
{
    /// <summary>
    /// The web application's own settings; the version Default.aspx shows under the header.
    /// </summary>
    public class AppConfigUtil
    {
        public enum DisplayType
        {
            Full
        }

        private static readonly AppConfigUtil _instance = new AppConfigUtil();

        public static AppConfigUtil Instance
        {
            get { return _instance; }
        }

        private AppConfigUtil()
        {
        }

        /// <summary>
        /// The version of the web application's assembly; Full gives all four parts.
        /// </summary>
        public string GetVersion(DisplayType displayType)
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return version.ToString(4);
        }
    }
}

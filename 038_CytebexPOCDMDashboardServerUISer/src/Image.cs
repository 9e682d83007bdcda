/*
 * Holds relative paths to dashboard icon images under one shared folder.
 */
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public sealed class Image
    {
        #region Attributes

        /// <summary>
        /// This is declared first because static initializers run in textual order, so the later
        /// fields see it already set.
        /// </summary>
        private static string ImagePath   = "images/dmicons/";
        public static string greenCheck  = ImagePath + "green-check.png";
        public static string alertIcon   = ImagePath + "exception-red.png";

        #endregion
    }
}

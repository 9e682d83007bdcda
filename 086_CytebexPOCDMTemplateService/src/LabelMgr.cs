namespace Cytebex.POC.DM.TemplateService 
{
    using Cytebex.POC.DM.GlobalServerManagement;

    /// <summary>
    /// General class for managing label resources.
    /// </summary>
    public class LabelMgr
    {
        /// <summary>
        /// Method for getting a value for a specified key from the resources file.
        /// </summary>
        /// <param name="keyValue">Key for which the value will be returned.</param>
        /// <param name="parametersStrings">the parameters for the label/message.</param>
        /// <returns>Value for the specified key from the resources file.</returns>
        public static string GetParameterizedLabel(string keyValue, params string[] parametersStrings)
        {
            // Passes the key and parameter array straight to GlobalMgr.Localize, so the resource
            // text decides where each parameter lands.
            return GlobalMgr.Localize(keyValue, parametersStrings);
        }

        /// <summary>
        /// Method for getting a value for a specified key from the resources file.
        /// </summary>
        /// <param name="keyValue">Key for which the value will be returned.</param>
        /// <returns>Value for the specified key from the resources file.</returns>
        public static string GetRuntimeLabel(string keyValue)
        {
            // Looked up on every call, so the text follows the culture in force at call time,
            // unlike the static fields that are read once.
            return GlobalMgr.Localize(keyValue);
        }

        /// <summary>
        /// Method for initializing the culture resource set by language.
        /// </summary>
        /// <param name="language">Language for which the Culture instance needs to be created.</param>
        /// <returns>Culture Info object for the language passed.</returns>
        public static object InitializeCulture(string language)
        {
            // Returns the GlobalMgr result typed as object, so callers must cast it themselves.
            return GlobalMgr.InitializeCulture(language);
        }
    }
}

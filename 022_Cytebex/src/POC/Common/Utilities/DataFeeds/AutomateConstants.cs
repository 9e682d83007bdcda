namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    /// <summary>
    /// Values matching the defaults used in AutoMateBase.
    /// </summary>
    public class AutoMateConstants
    {
        //Set the constant value to what you need for the target web host name
        public const string iStatDEWebServiceHostName = "iStatDEWebServiceHostName";
        public const string iStatDEWebServerAddress = "10.208.22.179";
    }
}

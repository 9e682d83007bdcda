namespace Cytebex.POC.DM.FileIODataMangement.Constants
{
    /// <summary>
    /// Names of the export request parameters (as the other exports read them) and the i-STAT 300
    /// device model name.
    /// </summary>
    public static class DMConstants
    {
        public const string LOCATIONID = "LocationID";
        public const string USERID_CamelCase = "userID";
        public const string STARTDATE = "StartDate";
        public const string ENDDATE = "EndDate";
        public const string ISTAT300 = "i-STAT300";
    }
}

namespace Cytebex.POC.DM.WebReports
{
    /// <summary>
    /// Names of the location types as stored in APOCLocationType.Name (the location tree shows
    /// Organization, Facility, Dept and Ward).
    /// </summary>
    public static class LocationTypeConstants
    {
        public const string ORGANIZATION = "Organization";
        public const string FACILITY = "Facility";
        public const string DEPARTMENT = "Dept";
        public const string WARD = "Ward";
    }
}

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// The string representation of an Informatics Service
    /// </summary>
    public class ISName
    {
        /// <summary>
        ///  Informatics ISTATDE
        /// </summary>
        public static string ISTATDE { get { return "ISTATDE"; } }

        /// <summary>
        ///  Informatics LIS
        /// </summary>
        public static string LIS { get { return "LIS"; } }

        /// <summary>
        ///  Informatics HIS
        /// </summary>
        public static string HIS { get { return "HIS"; } }

        /// <summary>
        ///  Informatics Data Manager
        /// </summary>
        public static string DM { get { return "DM"; } }

        /// <summary>
        ///  Informatics ADT
        /// </summary>
        public static string ADT { get { return "ADT"; } }

        /// <summary>
        ///  Informatics SP
        /// </summary>
        public static string SP { get { return "SP"; } }

        /// <summary>
        ///  Informatics SRVCMGR
        /// </summary>
        public static string SRVCMGR { get { return "SRVCMGR"; } }

        /// <summary>
        ///  Informatics METERCOMM
        /// </summary>
        public string METERCOMM { get { return "METERCOMM"; } }
    }
}

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// LastBackupInfoDTO is a Data-Transfer object to hold database, last backup date and backup created by info
    /// </summary>
    public class LastBackupInfoDTO
    {
        /// <summary>
        /// Holds a database name
        /// </summary>
        public string DBName { get; set; }

        /// <summary>
        /// Holds just the last database backup date
        /// </summary>
        public string LastBackupDTT { get; set; }

        /// <summary>
        /// Holds the user id who created this backup.
        /// </summary>
        public string BackupBy { get; set; }
    }
}

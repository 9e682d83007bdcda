/*
 * Carries one software update to the UI. Almost every value is already formatted as a string, as
 * filled in by SoftwareUpdateDS._DOToDTO. Only DMAcked and ReminderTimes keep native types.
 * Missing values mostly arrive as "-", though InstallationDue and DeliveryTime can be null.
 */
using System;

namespace Cytebex.POC.DM.SysInfoUIService
{
    public class SoftwareUpdateDTO
    {
        public string ID
        {
            get;
            set;
        }

        public String PackageID
        {
            get;
            set;
        }

        public String Version
        {
            get;
            set;
        }

        public String Severity
        {
            get;
            set;
        }

        public String InstallationDue
        {
            get;
            set;
        }


        /// <summary>
        /// Holds the text "Yes" or "No", not a boolean.
        /// </summary>
        public String IsInstalled
        {
            get;
            set;
        }


        public String DeliveryTime
        {
            get;
            set;
        }

        public String Type
        {
            get;
            set;
        }

        public String Description
        {
            get;
            set;
        }

        public String InstalledBy
        {
            get;
            set;
        }

        /// <summary>
        /// Comes from the same timestamp as InstallationDue, but holds "-" where that property
        /// would be null.
        /// </summary>
        public String InstallationTime
        {
            get;
            set;
        }

        public bool DMAcked
        {
            get;
            set;
        }

        /// <summary>
        /// Zero when the stored count is absent.
        /// </summary>
        public int ReminderTimes
        {
            get;
            set;
        }

        public string LastReminderTime
        {
            get;
            set;
        }

        public string CustomerAction
        {
            get;
            set;
        }

        public String SoftwareLocationPath
        {
            get;
            set;
        }
    }

}

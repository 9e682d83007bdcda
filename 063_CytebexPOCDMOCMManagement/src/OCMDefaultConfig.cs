/*
 * Holds static defaults for competency tracking: the default device model name, a credit window
 * and a backward offset in days, the certification period in months, and the list of supported
 * device models.
 */
using System.Collections.Generic;

namespace Cytebex.POC.DM.OCMManagement
{
    public static class OCMDefaultConfig
    {
        public static readonly string DEFAULT_DEVICEMODEL_NAME = "i-STAT500";
        public static readonly int DEFAULT_CRITERIA_CREDIT_WINDOW = 60; //Days
        public static readonly int DEFAULT_CERTIFICATION_MONTHS = 6; //Months
        public static readonly int DEFAULT_CRITERIA_CREDIT_RETREAT_DAYS = -60; //Days in retreat
        /// <summary>
        /// Static field initializers run in textual order, so this list must stay below
        /// DEFAULT_DEVICEMODEL_NAME; if it were moved above it, the list would capture null instead
        /// of the model name.
        /// </summary>
        public static readonly List<string> SupportedModels = new List<string> { DEFAULT_DEVICEMODEL_NAME };
    }
}

/*
 * One report row linking an operator to a work facility for a device model. The update time is
 * kept both as a DateTimeOffset and as the UpdateDate string.
 */
using Cytebex.POC.Framework;
using System;

namespace Cytebex.POC.DM.Framework 
{
    public class WorkFacilityReportDDO : BaseDO
    {
        public string OperatorID { get; set; }
        public string FullName { get; set; }


        public string DeviceModelName { get; set; }

        public string DeviceModelDescription { get; set; }

        public string WorkFacility { get; set; }

        public DateTimeOffset UpdateTime { get; set; }

        /// <summary>
        /// The home-facility marker is a string, not a bool.
        /// </summary>
        public string IsHomefacility { get; set; }

        public long OperatorPKID { get; set; }

        public long FacilityLocPKID { get; set; }

        public string UpdateDate { get; set; }

    }
}

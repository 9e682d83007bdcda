/*
 * Serializable cartridge lot model with name, ID, status, method, and lockout and expiration
 * dates, plus a static list of sample lots.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    [Serializable]
    public class RCMCartridgeLot
    {
        public string Name { get; set; }
        public string ID { get; set; }
        public string Status { get; set; }
        public string Method { get; set; }
        public DateTimeOffset? LockoutDate { get; set; }
        public DateTimeOffset? ExpirationDate { get; set; }
        public DateTimeOffset? CustomerExpirationDate { get; set; }

        /// <summary>
        /// Static and shared by every caller, so changes to it are seen by all readers. Two entries
        /// share ID 23456 with different statuses. Only the Verify QC entry has a lockout date, set
        /// to two days after DateTime.Today when the type is initialized.
        /// </summary>
        public static List<RCMCartridgeLot> RCMSampleList = new List<RCMCartridgeLot>()
        {
            new RCMCartridgeLot(){Method="IVIS-HEM",ID="12345", Status="Use"},
            new RCMCartridgeLot(){Method="IVIS-HEM",ID="34567", Status="Verify QC", LockoutDate=DateTime.Today.AddDays(2)},
            new RCMCartridgeLot(){Method="IVIS-HEM",ID="23456", Status="QC Only"},
            new RCMCartridgeLot(){Method="IVIS-HEM",ID="23456", Status="Reject"}
        };
    }
}

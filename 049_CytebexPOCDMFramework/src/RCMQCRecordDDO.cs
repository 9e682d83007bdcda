using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework 
{

	/// <summary>
	/// RCMQCRecordDDO Data transfer Object to capsule all the information required for UI to rendering RCMQC tracking activity.
	/// User Story #42436: BL_Android_RCM: Enhanced Interface for QC Reminder
	/// </summary>
	public class RCMQCRecordDDO:BaseDO
    {
        /// <summary>
        /// RCM QC Record primary key identifier.
        /// </summary>
        public long RCMQCRecordPKID { get; set; }
        /// <summary>
        /// The reagent cartridge type lot information. The cartridge lot number associated to this QC record is derived by this primary key.
        /// </summary>
        public long CartridgeLotPKID { get; set; }
        /// <summary>
        /// A factory assigned alphanumeric tracking sequence for a group of Reagent cartridges.
        /// </summary>
        public string LotNum { get; set; }
        /// <summary>
        /// Cartridge type name
        /// </summary>
        public string CartridgeTypeName { get; set; }
        /// <summary>
        /// Pass QC Date
        /// </summary>
        public Nullable<DateTimeOffset> LastQCPassDate { get; set; }
        /// <summary>
        /// Credit Start time windows, normally from last QC pass time, else the reagent update time plus the initial QC time window.
        /// </summary>
        public Nullable<DateTime> CreditWindowStartDTT { get; set; }
        /// <summary>
        /// The next QC due time that the operator should performs a QC, usually computed by the hardware device.
        /// </summary>
        public Nullable<DateTime> QCDueDTT { get; set; }
        /// <summary>
        /// Indicates if this reagent is tracked as having been "Credited" with a QC.
        /// </summary>
        public Nullable<Boolean> Credited { get; set; }
        /// <summary>
        /// The complete datetime to determine the credit indication computation
        /// </summary>
        public Nullable<DateTime> CompleteDate { get; set; }
        /// <summary>
        /// QC test time
        /// </summary>
        public Nullable<DateTime> QCTestTime { get; set; }
        /// <summary>
        /// Operator Name to identify the person who ran the QC.
        /// </summary>
        public string OperatorName { get; set;}
        /// <summary>
        /// Device Serial Number.
        /// </summary>
        public string DeviceSerialNum { get; set; }
        /// <summary>
        /// QC result indicator. true is pass, false is fail.
        /// </summary>
        public Nullable<Boolean> QCResultStatus { get; set; }
        /// <summary>
        /// Control type name
        /// </summary>
        public string ControlTypeName { get; set; }

        /// <summary>
        /// The device model of the QC
        /// </summary>
        public string DeviceModel { get; set; }

        /// <summary>
        /// The RCM phase at the time of the QC (enCompliance or enTrack QC only)
        /// </summary>
        public string RCMPhase { get; set; }

        /// <summary>
        /// of hours within which QC must be performed to pass new reagent lot into use
        /// </summary>
        public Nullable<int> InitialQCTimeWindow { get; set; }
        /// <summary>
        /// number of hours prior to due date to provide reminder to user
        /// </summary>
        public Nullable<int> QCDueWarning { get; set; }
        /// <summary>
        /// number of hours after due date to reject use of assay until QC is performed
        /// </summary>
        public Nullable<int> GracePeriodHours { get; set; }
        /// <summary>
        /// Holds the string from the RCM table Schedule for the device model, defines the period in which a QC must be performed to credit a Reagent cartridge lot	
        /// </summary>
        public string RCMSchedule { get; set; }

        /// <summary>
        /// Primary key of the RCM record in the associated ConfigCat_RCM_History table for this QC.  Will be null for enCompliance
        /// </summary>
        public Nullable<long> RCMHistoryPKID { get; set; }

        /// <summary>
        /// The RCM History required frequency, will be null fro enCompliance.
        /// </summary>
        public string HistoryFrequency { get; set; }

        /// <summary>
        /// The RCM History grace period, will be  null for enCompliance.
        /// </summary>
        public Nullable<int> HistoryGracePeriod { get; set; }

        /// <summary>
        /// The RCM History credit window, will be null for enCompliance.
        /// </summary>
        public Nullable<int> HistoryCreditWindow { get; set; }
	}
}

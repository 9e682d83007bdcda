/*
 * Declares an empty base event type and one subclass that carries identifier, expiration, lot,
 * serial, cartridge, patient, operator, physician, record and panel values as plain settable
 * properties.
 */
using System;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Has no members; it only gives the OPC event below a common base type.
    /// </summary>
    public class ExternallyProcessedDataEvent
    {
    }

    public class ExternallyProcessedOpcDataEvent : ExternallyProcessedDataEvent
    {
        public MitaVoelIdentifier CytebexIdentifier { get; set; }

        public string ExpirationDate { get; set; }

        public string SerialNumber { get; set; }

        public string LotMajorNumber { get; set; }

        public string LotMinorNumber { get; set; }

        public string ManufacturingLineID { get; set; }

        public string CartridgeType { get; set; }

        public string PatientID { get; set; }

        public string PatientFirstName { get; set; }

        public string PatientLastName { get; set; }

        public string PatientMiddleName { get; set; }

        public string PatientGender { get; set; }

        /// <summary>
        /// PatientDOB and OriginationTime are nullable, so an unknown date stays null instead of
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? PatientDOB { get; set; }

        public string OperatorID { get; set; }

        public string PhysicianFirstName { get; set; }

        public string PhysicianLastName { get; set; }

        public string PhysicianMiddleName { get; set; }

        public string MedicalRecordID { get; set; }

        public string PanelName { get; set; }

        public DateTime? OriginationTime { get; set; }
    }
}

using System;
using System.Linq;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// The identifier defaults to PatientCartridge, but its setter allows it to be changed.
    /// </summary>
    public class PatientCartridgeScannedDataEvent : CytebexCartridgeScannedDataEvent, ISerialNumberedMitaVoel
    {
        /// <summary>
        /// This portion of the lot number refers to the manufactured lot number.
        /// This number is used to separate cartridges that are manufactured by two
        /// different manufacturing processes.
        /// </summary>
        public String LotMajorNumber { get; set; }

        /// <summary>
        /// This portion of the lot number refers to the specific manufactured lot.
        /// This number is incremented for each cartridge lot that is manufactured.
        /// This number is two character long. This will roll over once it hits 'ZZ'.
        /// '00','01','02'......., '99', 'AA', 'AB'......'ZY', 'ZZ' and then back to '00'.
        /// </summary>
        public String LotMinorNumber { get; set; }

        /// <summary>
        /// This is the identifier specify which manufacturing line the cartridge 
        /// was manufactured at. This is once character between 'A' and 'Z'
        /// </summary>
        public String ManufacturingLineID { get; set; }

        /// <summary>
        /// If the LOT Minor Number begins with N or R (Reagant or Non-Reagant) then the PC is scanned
        /// by a RFID scanner. This length is 14 characters for a reagent or non-reagent PC.
        /// A Primary or Secondary PC is scanned by a 2D barcode scanner. That label will contain a
        /// variable number of data elements.
        /// Cartridge type is a 2 character length for Non-Reagent Rigid and Flex, Reagent Rigid and Flex, and Examples,
        /// but they have a different look in the PC as they are applied with separate
        /// applicators and do not have 2 digit date stamps. Examples will contain
        /// two E characters.
        /// Other cartridge types don't have a cartridge type defined.
        /// Reagent and Non-Reagent are identical in their placement, but require different
        /// product numbers to use.
        /// </summary>
        public String CartridgeType { get; set; }

        /// <summary>
        /// BeadMeanDiameter is a 3 digit number representing a number from 000-999. Bead mean diameter is used to validate the cartridge type (small/large bead loads) and to validate the expires on date.
        /// </summary>
        public string BeadMeanDiameter { get; set; }

        /// <summary>
        /// BeadMeanDiameterValidationHash (Encrypted) value is used to validate the BeadMeanDiameter. PC scanned from RFID scanner and BC scanner
        /// can be used to validate BeadMeanDiameter using the decryption process.
        /// </summary>
        public string BeadMeanDiameterValidationHash { get; set; }

        /// <summary>
        /// ExpiiryDateValidationHash (Encrypted) value is used to validate the expiration date on cartridge. PC scanned from RFID scanner and BC scanner
        /// can be used to validate expiration date using the decryption process.
        /// </summary>
        public string ExpirationDateValidationHash { get; set; }

        /// <summary>
        /// Set the Abbot Label Identifier to PatientCartridge
        /// </summary>
        public MitaVoelIdentifier CytebexIdentifier
        {
            get
            {
                return this._cytebexIdentifier;
            }
            set
            {
                this._cytebexIdentifier = value;
            }
        }

        /// <summary>
        /// The serial number and expiration date start empty, not null.
        /// </summary>
        public PatientCartridgeScannedDataEvent()
        {
            _cytebexIdentifier = MitaVoelIdentifier.PatientCartridge;
            base.SerialNumber = String.Empty;
            base.ExpirationDate = String.Empty;
        }

        /// <summary>
        /// The base text comes first, and the cartridge fields are added after a comma.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + ", " + String.Format(
                "LotMajor: {0}, LotMinor: {1}, MfgLineID: {2}, "
                + "ExpirationDate: {3}, ExpirationDateHash: {4}, SerialNumber: {5}, "
                + "CartridgeType: {6}, "
                + "BeadMeanDiameter: {7}, BeadMeanDiameterHash: {8}",
                LotMajorNumber, LotMinorNumber, ManufacturingLineID,
                ExpirationDate, ExpirationDateValidationHash, SerialNumber,
                CartridgeType, BeadMeanDiameter, BeadMeanDiameterValidationHash);
        }
    }
}

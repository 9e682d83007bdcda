using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Specify Barcode Symbology Configuration
    /// </summary>
    [DataContract()]
    public class SymbologyConfiguration
    {
        /// <summary>
        /// Specify the barcode symbology type.
        /// </summary>
        [DataMember()]
        public BarcodeSymbology Symbology { get; set; }

        /// <summary>
        /// Determines if the barcode recognition is enabled for this barcode type
        /// </summary>
        [DataMember()]
        public bool Status { get; set; }

         /// <summary>
        /// Specify the check digit setting
        /// </summary>
        [DataMember()]
        public SymbologyCheckDigit CheckDigitSetting { get; set; }

        /// <summary>
        /// initialize a Barcode Symbology with the symbology type
        /// </summary>
        /// <param name="symbology">type to use</param>
        /// <param name="status">status of check digit</param>
        /// <param name="checkDigitType">checkdigittype</param>
        public SymbologyConfiguration(BarcodeSymbology symbology, bool status, SymbologyCheckDigit checkDigitType)
        {
            // Every shorter constructor chains here, so this is the only place the three members
            // are assigned.
            Symbology = symbology;
            Status = status;
            CheckDigitSetting = checkDigitType;
        }

        /// <summary>
        /// initialize a Barcode Symbology with the symbology type
        /// </summary>
        /// <param name="symbology"></param>
        /// <param name="status"></param>
        public SymbologyConfiguration(BarcodeSymbology symbology, bool status): this(symbology, status, SymbologyCheckDigit.FixedBySymbology)
        {
        }

        /// <summary>
        /// initialize a Barcode Symbology with the symbology type
        /// </summary>
        /// <param name="symbology"></param>
        public SymbologyConfiguration(BarcodeSymbology symbology) : this(symbology, false, SymbologyCheckDigit.FixedBySymbology)
        {
        }

        /// <summary>
        /// initialize Barcode Symbology 
        /// </summary>
        public SymbologyConfiguration() : this(BarcodeSymbology.Unknown)
        {
        }

        /// <summary>
        /// Convert data memebers to a string
        /// </summary>
        public override string ToString()
        {
            return string.Format("Symbology: {0}, Status: {1}, CheckDigitSetting: {2}", Symbology, Status, CheckDigitSetting);
        }
    }
}

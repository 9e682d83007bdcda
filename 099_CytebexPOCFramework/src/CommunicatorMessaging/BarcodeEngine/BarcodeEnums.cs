using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    [DataContract]
    public enum ScannerType
    {
        /// <summary>
        /// Each EnumMember value is the wire string and matches the numeric value, so reordering or
        /// inserting members breaks peers that were built against the old numbers.
        /// </summary>
        [EnumMember(Value = "0")]       Internal = 0,
        [EnumMember(Value = "1")]       ExternalGun,
        /// <summary>
        /// ExternalRfid is distinct from the Rfid symbology; a scan can carry this scanner type
        /// while its symbology says how the data was encoded.
        /// </summary>
        [EnumMember(Value = "2")]       ExternalRfid,
        [EnumMember(Value = "3")]       ExternalPda,
        [EnumMember(Value = "4")]       Unknown
    }

    [DataContract]
    public enum ScanManagerDeployment
    {
        /// <summary>
        /// Explicit values keep each deployment's wire string and integer aligned, so a new member
        /// must take the next unused number.
        /// </summary>
        [EnumMember(Value = "0")]           Bulldog = 0,
        [EnumMember(Value = "1")]       DataManager = 1,
        [EnumMember(Value = "2")]      RemoteClient = 2
    }

    [DataContract]
    public enum ImageResolution
    {
        [EnumMember(Value = "0")]       Low = 0,
        [EnumMember(Value = "1")]       Medium = 1,
        [EnumMember(Value = "2")]       High = 2
    }

    /// <summary>
    /// Defines the possible types of symbologies that can be scanned on resin triangles, ARDEs, 
    /// and patient carousels.
    /// </summary>
    [DataContract]
    public enum BarcodeSymbology
    {
        /// <summary>
        /// One Dimensional Codabar symbology identifier.
        /// </summary>
        [EnumMember(Value = "0")]       Codabar = 0,

        /// <summary>
        /// One Dimensional Code ITF symbology identifier.
        /// </summary>
        [EnumMember(Value = "1")]       ITF = 1,

        /// <summary>
        /// One Dimensional Code 39 symbology identifier. 
        /// </summary>
        [EnumMember(Value = "2")]       Code39 = 2,

        /// <summary>
        /// One Dimensional Code 39 Extended symbology identifier.
        /// </summary>
        [EnumMember(Value = "3")]       Code39Ext = 3,

        /// <summary>
        /// One Dimensional Code 93 symbology identifier.
        /// </summary>
        [EnumMember(Value = "4")]       Code93 = 4,

        /// <summary>
        /// One Dimensional Code 128 symbology identifier.
        /// </summary>
        [EnumMember(Value = "5")]       Code128 = 5,

        /// <summary>
        /// One Dimensional EAN-8 symbology identifier.
        /// </summary>
        [EnumMember(Value = "6")]       Ean8 = 6,

        /// <summary>
        /// One Dimensional EAN-13 symbology identifier.
        /// </summary>
        [EnumMember(Value = "7")]       Ean13 = 7,

        /// <summary>
        /// Two Dimensional PDF417 symbology identifier.
        /// </summary>
        [EnumMember(Value = "8")]       Pdf417 = 8,

        /// <summary>
        /// Two Dimensional Data Matrix symbology identifier.
        /// </summary>
        [EnumMember(Value = "9")]       DataMatrix = 9,

        /// <summary>
        /// Two Dimensional Maxicode symbology identifier.
        /// </summary>
        [EnumMember(Value = "10")]      MaxiCode = 10,

        /// <summary>
        /// Two Dimensional Aztec symbology identifier.
        /// </summary>
        [EnumMember(Value = "11")]      Aztec = 11,

        /// <summary>
        /// Two Dimensional Quick Response symbology identifier.
        /// </summary>
        [EnumMember(Value = "12")]      QrCode = 12,

        /// <summary>
        /// Invalid symbology identifier.
        /// </summary>
        [EnumMember(Value = "13")]      Unknown = 13,

        /// <summary>
        /// RFID symbology identifier.
        /// </summary>
        [EnumMember(Value = "14")]      Rfid = 14
    }

    /// <summary>
    /// Identifies the type of operation to run on the scanner.
    /// </summary>
    public enum CartridgeScanOperationType
    {
        /// <summary>
        /// Determines if a tray is present on resin bed or in the patient carrousel and
        /// if present it collects all tray labels (ARDE and patient carousel label).
        /// </summary>
        Detect = 0,

        /// <summary>
        /// Collect cartridge positions and labels.  It takes a snapshot of the cartridge
        /// positions in the tray. 
        /// If the tray isn't on the resin bed or in the patient carrousel the scan request 
        /// is ignored.
        /// </summary>
        Capture = 1
    }

    /// <summary>
    /// Defines all scanner orientation set on resin triangles scanner.
    /// </summary>
    [DataContract]
    public enum ScannerOrientation
    {
        /// <summary>
        /// The orientation names match the Internal value of ScannerType, but the two enums are
        /// independent and are not interchangeable.
        /// </summary>
        [EnumMember(Value = "0")]       Internal = 0,
        [EnumMember(Value = "1")]       External = 1
    }

    /// <summary>
    /// Defines all check digit types of supported on symbologies.
    /// </summary>
    [DataContract]
    public enum SymbologyCheckDigit
    {
        /// <summary>
        /// Instructs the scanner to select the check digit property depending on the symbology to be read.
        /// </summary>
        FixedBySymbology = 0,

        /// <summary>
        /// Check digit validation is disabled.
        /// </summary>
        CheckDigitDisabled = 1,

        /// <summary>
        /// Check digit validation is enabled.
        /// </summary>
        CheckDigitEnabled = 2,

        /// <summary>
        /// ITF USS check digit validation is enabled
        /// </summary>
        ItfUssCheckDigit = 3,

        /// <summary>
        /// ITF OPCC check digit validation is enabled.
        /// </summary>
        ItfOpccCheckDigit = 4
    }

    public enum PresentationModeChangeResponse { Success = 0, Failure }
    
    public enum ScannerDiagnosticsCommands { ScanData = 0, CaptureImage = 1 }
    
    public interface ISerialNumberedMitaVoel
    {
        string SerialNumber { get; }
    }

    /// <summary>
    /// These identifiers travel as their EnumMember strings, so a new label kind must be appended
    /// with the next number rather than inserted between existing ones.
    /// </summary>
    [DataContract]
    public enum MitaVoelIdentifier
    {
        [EnumMember(Value = "0")]       Unknown = 0,
        /// <summary>
        /// The trailing notes record per-kind cardinality rules, which the handling code must keep:
        /// Singleton means at most one such label, and "At most one per tray" caps file labels per
        /// tray.
        /// </summary>
        [EnumMember(Value = "1")]       PatientCartridge,       // 1-N, No special Validation
        [EnumMember(Value = "2")]       LiquidQcCartridge,
        [EnumMember(Value = "3")]       OdCalibration,          // Singleton
        [EnumMember(Value = "4")]       FluorescenceCalibration,// Singleton   
        [EnumMember(Value = "5")]       LiquidQcFile,           // 1-N, At most one per tray, Messaged
        [EnumMember(Value = "6")]       LiquidQcVial,           // misnomer, it is not actually a vial            
        [EnumMember(Value = "7")]       LinearitySetFile,       // 1-N, At most one per tray, No special Validation
        [EnumMember(Value = "8")]       LinearitySetVial,       // 1-N, No special Validation
        [EnumMember(Value = "9")]       TrayPresent,
        [EnumMember(Value = "10")]      ReusableCartridge,      
        [EnumMember(Value = "11")]      TiltCalibration,        // Singleton
        [EnumMember(Value = "12")]      PseudoCartridge,
        [EnumMember(Value = "13")]      CalibrationVerificationFile,
        [EnumMember(Value = "14")]      CalibrationVerificationVial
    }

    /// <summary>
    /// The card types are numbered in alphabetical order of their names; a new type must still be
    /// appended with the next number, because re-sorting would change the values already sent.
    /// </summary>
    [DataContract]
    public enum RfidCardType
    {
        /// <summary>
        /// None is zero, so a default-initialized field reads as no card detected.
        /// </summary>
        [EnumMember(Value = "0")]       None = 0,

        [EnumMember(Value = "1")]       AdvantCsnLegic,
        [EnumMember(Value = "2")]                 Awid,
        [EnumMember(Value = "3")]            CardaxUid,
        [EnumMember(Value = "4")]                 CasiruscoGeSecurityUtc,
        [EnumMember(Value = "5")]            DeisterUid,
        [EnumMember(Value = "6")]                 DesfireCsn,
        [EnumMember(Value = "7")]            Digitag,
        [EnumMember(Value = "8")]                 DimpnaUid,
        [EnumMember(Value = "9")]            Em410XRdr6E8XCompatible,
        [EnumMember(Value = "10")]                 Em410XAlternate,
        [EnumMember(Value = "11")]            EtagCsnSecuraKey,
        [EnumMember(Value = "12")]                 FarpointeDataPyramid26Bit,
        [EnumMember(Value = "13")]            FarpointeDataPyramidUid,
        [EnumMember(Value = "14")]                 GProxIIUid,
        [EnumMember(Value = "15")]            HIDIClassCsn,
        [EnumMember(Value = "16")]                 HIDProx,
        [EnumMember(Value = "17")]            Hitag1AndSRdr6HXCompatible,
        [EnumMember(Value = "18")]                 Hitag1AndSAlternate,
        [EnumMember(Value = "19")]            Hitag2Primary,
        [EnumMember(Value = "20")]                 Hitag2Alternate,
        [EnumMember(Value = "21")]            ICodeCsnPhilipsNxp,
        [EnumMember(Value = "22")]                 ItagCsnIbm,
        [EnumMember(Value = "23")]            IndalaAsp26BitMotorola,
        [EnumMember(Value = "24")]                 IndalaAspUidMotorola,
        [EnumMember(Value = "25")]            IndalaAspCustom,
        [EnumMember(Value = "26")]                 IndalalAspPlusUidMotorola,
        [EnumMember(Value = "27")]            IndalaAspPlusCustom,
        [EnumMember(Value = "28")]                 IoProxKantech,
        [EnumMember(Value = "29")]            Iso14443ACsn,
        [EnumMember(Value = "30")]                 Iso15693Csn,
        [EnumMember(Value = "31")]            KeriNxt26Bit,
        [EnumMember(Value = "32")]                 KeriNxtUid,
        [EnumMember(Value = "33")]            KeriUidRdr6K8XCompatible,
        [EnumMember(Value = "34")]                 MifareCsnPhilipsNxp,
        [EnumMember(Value = "35")]            MifareUltralightCsnPhilipsNxp,
        [EnumMember(Value = "36")]            MydCsnInfineon,
        [EnumMember(Value = "37")]                 NexkeyQuadrakeyKeymate2SmartKeyHoneywell,
        [EnumMember(Value = "38")]            NexwatchHoneywell,
        [EnumMember(Value = "39")]                 PyramidFarpointeData26Bit,
        [EnumMember(Value = "40")]            PyramidFarpointeDataUid,
        [EnumMember(Value = "41")]                 RadioKeySecuraKey02Rdr6Z8XCompatible,
        [EnumMember(Value = "42")]            Rdr75XEquivalent,
        [EnumMember(Value = "43")]                 ReadyKeyProUid,
        [EnumMember(Value = "44")]            Rosslare,
        [EnumMember(Value = "45")]                 RusswinUid,
        [EnumMember(Value = "46")]            SecuraKey01,
        [EnumMember(Value = "47")]                 TagitCsnTexasInstruments
    }
}

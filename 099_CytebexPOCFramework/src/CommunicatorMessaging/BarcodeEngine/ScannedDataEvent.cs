/*
 * Defines the contract for one scanned-data record, whose fields are all settable apart from the
 * read-only external-scanner flag, and an operational-state enum numbered 0 to 4.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.CommunicatorMessaging;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    public interface IScannedDataEvent
    {
        string RawData { get; set; }

        ScannerType SourceScannerType { get; set; }

        BarcodeSymbology Symbology { get; set; }
        
        ScannerOrientation SourceScannerOrientation { get; set; }

        bool DataFromExternalScanner { get; }

        string ImagePath { get; set; }

        void Fill(IScannedDataEvent original);
    }
    
    /// <summary>
    /// Unknown takes 0 implicitly, so an uninitialized OperationalState reads as Unknown.
    /// </summary>
    [DataContract]
    public enum OperationalState
    {
        [EnumMember(Value = "0")] Unknown,

        [EnumMember(Value = "1")] Ready,

        [EnumMember(Value = "2")] NotReady,

        [EnumMember(Value = "3")] Faulted,

        [EnumMember(Value = "4")] NotPresent,
    }
}

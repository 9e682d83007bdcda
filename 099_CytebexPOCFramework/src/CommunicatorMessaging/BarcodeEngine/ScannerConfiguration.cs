/*
 * Defines a base scanner settings type with internal and external variants; the XmlInclude
 * attributes let XmlSerializer write and read a derived instance held in a
 * ScannerConfiguration-typed member.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework.CommunicatorMessaging.BarcodeEngine
{
    /// <summary>
    /// Required to register polymorphism with WCF
    /// </summary>
    [DataContract]
    [System.Xml.Serialization.XmlInclude(typeof(InternalScannerConfiguration))]
    [System.Xml.Serialization.XmlInclude(typeof(ExternalScannerConfiguration))]
    [System.Xml.Serialization.XmlInclude(typeof(RfidScannerConfiguration))]
    public class ScannerConfiguration
    {
    }

    /// <summary>
    /// This class holds the configurable settings for the internal scanner
    /// </summary>
    [DataContract]
    public class InternalScannerConfiguration : ScannerConfiguration
    {
        #region properties...

        /// <summary>
        /// The internal variant is the only one here with settings: an image acquisition flag and
        /// an ImageResolution.
        /// </summary>
        public bool ImageAcquisitionStatus { get; set; }
        public ImageResolution ImageAcquisitionResolution { get; set; }
        #endregion properties...

        public override string ToString()
        {
            return string.Format("Image Acquisition Status: {0}, Resolution: {1}", ImageAcquisitionStatus, ImageAcquisitionResolution);
        }
    }

    /// <summary>
    /// Has no members of its own; it exists as a distinct type in the hierarchy.
    /// </summary>
    [DataContract]
    public class ExternalScannerConfiguration : ScannerConfiguration
    {
    }
}

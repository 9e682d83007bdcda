/*
 * Holds the editable device fields used for a partial device update. An instance starts either
 * empty through the default constructor or copied from a DeviceDO.
 */
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// for partially update of device
    /// </summary>
    public class DeviceUserInputFieldsDTO
    {
        #region Device Table
        public long ModelPKID { get; set; }

        public string ModelDescription { get; set; }

        public string Name { get; set; }

        public string SerialNumber { get; set; }
        public string ComputerName { get; set; }
        public long LocationPKID { get; set; }
        public string LocationName { get; set; }
        public string PortNumber { get; set; }

        public string ReportingType { get; set; }

        #endregion

        public DeviceUserInputFieldsDTO() { }

        /// <summary>
        /// Reads through device.DeviceModel and device.Location, so device and both of those
        /// members must be non-null or this constructor throws.
        /// </summary>
        public DeviceUserInputFieldsDTO(DeviceDO device) {
            this.ModelPKID = device.DeviceModel.ID;
            this.ModelDescription = device.DeviceModel.Description;

            // The source names differ: SerialID fills SerialNumber here, and Port fills PortNumber
            // below.
            this.SerialNumber = device.SerialID;
            this.Name = device.Name;
            this.ComputerName = device.ComputerName;

            this.LocationName = device.Location.Name;
            this.LocationPKID = device.Location.ID;

            this.PortNumber = device.Port;

            // A ReportingType of 0 maps to "Physical". Any other value, for example 1, maps to
            // "Logical".
            this.ReportingType = (device.ReportingType == 0) ? "Physical" : "Logical";

        }
    }
}

/*
 * An exception that carries the name, model and serial number of the device whose data caused it,
 * along with the message passed to the base Exception.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    [Serializable]
    public class DeviceDataException : Exception
    {
        public string Name { get; set; }
        public string Model { get; set; }
        public string SerialNo { get; set; }

        public DeviceDataException(string name, string model, string serialNo, string message) :
            base(message)
        {
            this.Name = name;
            this.Model = model;
            this.SerialNo = serialNo;
        }
    }
}

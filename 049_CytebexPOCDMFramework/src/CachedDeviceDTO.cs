/*
 * Caches one device with its model, location and computer name. The constructor hands serial
 * number, id and work status to the base constructor and also keeps its own copies. Most
 * properties can be reassigned after construction; the device model key cannot.
 */
namespace Cytebex.POC.DM.Framework
{
    public class CachedDeviceDTO : CachedItemDTO
    {
        private string _SerialNumber;
        private string _DeviceModelName;
        private string _DeviceModelDescription;
        private string _WorkStatus;

        private string _DeviceName;
        private long _DeviceModelPKID;
        private long _DeviceLocationPKID;
        private string _DeviceComputerName;

        /// <summary>
        /// deviceName is taken as an object and turned into text with ToString, so a null
        /// deviceName throws NullReferenceException. The base call gets serialn first and id
        /// second, the reverse of this parameter list.
        /// </summary>
        public CachedDeviceDTO(string id, 
            object deviceName,
            string serialn,     
            string devicemodelname, 
            string devicemodeldescription, 
            string workstatus, 
            long deviceModelPKID, 
            long deviceLocationPKID,
            string deviceComputerName):base(serialn,id,workstatus)
        {

            // Serial number and work status are kept here as well. Their setters below change only
            // these private fields, not the values passed to the base constructor.
            _SerialNumber = serialn;
            _DeviceModelName = devicemodelname;
            _DeviceModelDescription = devicemodeldescription;
            _DeviceName = deviceName.ToString();
            _WorkStatus = workstatus;
            _DeviceModelPKID = deviceModelPKID;
            _DeviceLocationPKID = deviceLocationPKID;
            _DeviceComputerName = deviceComputerName;
        }

        #region Public Members

        public string SerialNumber
        {
            get { return this._SerialNumber; }
            set { this._SerialNumber=value; }
        }

        /// <summary>
        /// Read-only, unlike the other properties: the model key is fixed once the constructor has
        /// run.
        /// </summary>
        public long DeviceModelPKID
        {
            get { return _DeviceModelPKID; }
        }

        public string DeviceName
        {
            get { return this._DeviceName; }
            set { this._DeviceName=value; }
        }

        public string DeviceModelName
        {
            get { return this._DeviceModelName; }
            set { this._DeviceModelName=value; }
        }

        public string DeviceModelDescription
        {
            get { return this._DeviceModelDescription; }
            set { this._DeviceModelDescription=value; }
        }

        public string WorkStatus
        {
            get { return this._WorkStatus; }
            set { this._WorkStatus=value; }
        }

        public long DeviceLocationPKID
        {
            get { return this._DeviceLocationPKID; }
            set { this._DeviceLocationPKID = value; }
        }

        public string DeviceComputerName
        {
            get { return this._DeviceComputerName; }
            set { this._DeviceComputerName = value; }
        }
        
        #endregion
    }
}

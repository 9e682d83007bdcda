/*
 * Describes a device by model name and serial ID, by key values for its model, location,
 * department and facility, and by remote IP address and hardware and software versions. The
 * two-argument constructor sets only ModelName and SerialID, and everything else keeps its default
 * until assigned. CommonDeviceInputDTO reaches the same state by calling the parameterless base
 * constructor and then setting both values through the properties.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class DeviceInputDTO
    {
        private string _ModelName;
       
        private string _SerialID;
       

        [DataMember]
        public long ID { get; set; }
        
        [DataMember]
        public string DeviceName { get; set; }

        public DeviceInputDTO(string modelName, string serialID)
        {
            this._ModelName = modelName;
            this._SerialID = serialID;
        }
        public DeviceInputDTO()
        {
        }
       
        [DataMember]
        public string ModelName 
        {
            get{return this._ModelName;}
            set{this._ModelName = value;}
        }
       
        [DataMember]
        public string SerialID 
        {
            get{return this._SerialID;}
            set{this._SerialID = value;}
        }
        /// <summary>
        /// Unlike the nullable keys that follow, DeviceModelPKID is a plain long and reads 0 when
        /// unset.
        /// </summary>
        [DataMember]
        public long DeviceModelPKID { get; set; }
        
        [DataMember]
        public Nullable<long> LocationPKID { get; set; }
        
        [DataMember]
        public Nullable<long> DeptPKID { get; set; }
        
        [DataMember]
        public Nullable<long> FacilityPKID { get; set; }
        
         [DataMember]
        public string RemoteIPAddress { get; set; }

        [DataMember]
        public string HWVersion { get; set; }

        [DataMember]
        public string SWVersion { get; set; }
    }

    public class CommonDeviceInputDTO : DeviceInputDTO 
    {
        public CommonDeviceInputDTO(string modelName, string SerialNum)
        {
            this.ModelName=modelName;
            this.SerialID=SerialNum;

        }
    }
}

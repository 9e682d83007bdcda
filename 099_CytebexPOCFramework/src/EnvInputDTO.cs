/*
 * Carries the environment of a test: temperature, pressure and voltage, several names and a GUID
 * as text, plus fluid and sensor codes. Every property is a data member of the contract. The full
 * constructor fills eight of the ten properties. The parameterless one leaves all of them null,
 * and FluidCode and SensorCode are filled only through their setters.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class EnvInputDTO
    {
        private string _Temperature;
        private string _Pressure;
        private string _Voltage;
        private string _CLEW_Name;
        private string _PrefName;
        private string _PrefGuid;
        private string _mmAppName;
        private string _coreSftName;

        /// <summary>
        /// Readings arrive as unparsed strings, so units and number format are whatever the caller
        /// passes; the eight string arguments are positional, and a swap compiles silently.
        /// </summary>
        public EnvInputDTO(string temperature, string pressure, string voltage, string clew_Name, string prefName, string prefGuid, string mmappName, string coreSftName)
        {
            _Temperature = temperature;
            _Pressure = pressure;
            _Voltage = voltage;
            _CLEW_Name = clew_Name;
            _PrefName = prefName;
            _PrefGuid = prefGuid;
            _mmAppName = mmappName;
            _coreSftName = coreSftName;
        }

        /// <summary>
        /// Lets callers build the object empty and fill it property by property.
        /// </summary>
        public EnvInputDTO() { }

        [DataMember]
        public string Temperature { get { return _Temperature; } set { _Temperature = value; } }
        [DataMember]
        public string Pressure { get { return _Pressure; } set { _Pressure = value; } }
        [DataMember]
        public string Voltage { get { return _Voltage; } set { _Voltage = value; } }
        [DataMember]
        public string CLEW_Name { get { return _CLEW_Name; } set { _CLEW_Name = value; } }
        [DataMember]
        public string PrefName { get { return _PrefName; } set { _PrefName = value; } }
        [DataMember]
        public string PrefGuid { get { return _PrefGuid; } set { _PrefGuid = value; } }
        [DataMember]
        public string mmAppName { get { return _mmAppName; } set { _mmAppName = value; } }
        [DataMember]
        public string CoreSftName { get { return _coreSftName; } set { _coreSftName = value; } }
        [DataMember]
        public string FluidCode { get; set; }
        [DataMember]
        public string SensorCode { get; set; }
    }
}

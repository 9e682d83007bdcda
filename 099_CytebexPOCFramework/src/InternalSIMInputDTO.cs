/*
 * Carries one internal simulator check for a channel: configuration, channel outcome and units,
 * three level values each with its outcome, and the analytes. Every property is a data member with
 * a plain getter and setter, so the contract carries eleven strings.
 */
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class InternalSIMInputDTO
    {
        private string _Channel;
        private string _Config;
        private string _ChanOutcome;
        private string _ChanUnits;
        private string _ChanL1;
        private string _ChanL1OutCome;
        private string _ChanL2;
        /// <summary>
        /// The field and its property are spelled ChhanL2OutCome, while the constructor parameter
        /// is chanL2OutCome; the serialized name follows the property, so renaming it changes the
        /// contract.
        /// </summary>
        private string _ChhanL2OutCome;
        private string _ChanL3;
        private string _ChanL3OutCome;
        private string _Analytes;
        /// <summary>
        /// Eleven positional strings in this order: channel, config, outcome and units, then value
        /// and outcome for levels 1, 2 and 3, then analytes; a swap compiles silently.
        /// </summary>
        public InternalSIMInputDTO(string channel, string config, string chanOutcome, string chanUnits, string chanL1, string chanL1OutCome, string chanL2, string chanL2OutCome, string chanL3, string chanL3OutCome, string analytes)
        {
            _Channel = channel;
            _Config = config;
            _ChanOutcome = chanOutcome;
            _ChanUnits = chanUnits;
            _ChanL1 = chanL1;
            _ChanL1OutCome = chanL1OutCome;
            _ChanL2 = chanL2;
            _ChhanL2OutCome = chanL2OutCome;
            _ChanL3 = chanL3;
            _ChanL3OutCome = chanL3OutCome;
            _Analytes = analytes;
        }
        [DataMember]
        public string Channel { get { return _Channel; } set { _Channel = value; } }
        [DataMember]
        public string Config { get { return _Config; } set { _Config = value; } }
        [DataMember]
        public string ChanOutcome { get { return _ChanOutcome; } set { _ChanOutcome = value; } }
        [DataMember]
        public string ChanUnits { get { return _ChanUnits; } set { _ChanUnits = value; } }
        [DataMember]
        public string ChanL1 { get { return _ChanL1; } set { _ChanL1 = value; } }
        [DataMember]
        public string ChanL1OutCome { get { return _ChanL1OutCome; } set { _ChanL1OutCome = value; } }
        [DataMember]
        public string ChanL2 { get { return _ChanL2; } set { _ChanL2 = value; } }
        [DataMember]
        public string ChhanL2OutCome { get { return _ChhanL2OutCome; } set { _ChhanL2OutCome = value; } }
        [DataMember]
        public string ChanL3 { get { return _ChanL3; } set { _ChanL3 = value; } }
        [DataMember]
        public string ChanL3OutCome { get { return _ChanL3OutCome; } set { _ChanL3OutCome = value; } }
        [DataMember]
        public string Analytes { get { return _Analytes; } set { _Analytes = value; } }
    }
}

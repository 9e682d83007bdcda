/*
 * Carries one test result item as a data contract: name, value, unit, interpretation, status,
 * method and notes. The normal, critical and measurement ranges are kept as strings with separate
 * indicator strings. The constructor fills the core values and the quantity flag. Simulation
 * results, key values and indicators are set only through their setters. Every property is a
 * DataMember serialized under its own name, so renaming a property changes the serialized name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class TestItemInputDTO
    {
        #region private members
        private string _Name;
        private string _DisplayName;
        private string _Value;
        private string _Unit;
        private string _Interpretation;
        private string _NormalLow;
        private string _NormalHigh;
        /// <summary>
        /// _CriticalLow and _MsrLow are public, but only the DataMember properties are serialized,
        /// so they are sent once.
        /// </summary>
        public string _CriticalLow;
        private string _CriticalHigh;
        public string _MsrLow;
        private string _MsrHigh;

        private string _StatusCode;
        private string _Method;
        private List<string> _Notes;
        /// <summary>
        /// Both this initialiser and the optional constructor argument default to true.
        /// DataContractSerializer skips initialisers, so a payload without ISQuantityType comes out
        /// false.
        /// </summary>
        private bool _IsQuantityType = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Values are stored as given and never parsed or checked. A normalLow of "5" with a
        /// normalHigh of "3" is kept as is. The notes list is stored by reference, not copied, and
        /// interpretationCode becomes Interpretation.
        /// </summary>
        public TestItemInputDTO(string name, string displayName, string value, string unit,               
            string normalLow, string normalHigh,
            string criticalLow, string criticalHigh,
            string msrLow, string msrHigh,
            string interpretationCode, string statusCode,
            string method, List<string> notes, bool isQuantityType = true)
        {
            _Name = name;
            _DisplayName = displayName;
            _Unit = unit;
            _Value = value;
            _IsQuantityType = isQuantityType;
            _NormalLow = normalLow;
            _NormalHigh = normalHigh;
            _CriticalLow = criticalLow;
            _CriticalHigh = criticalHigh;
            _MsrLow = msrLow;
            _MsrHigh = msrHigh;
            _Interpretation = interpretationCode;
            _StatusCode = statusCode;
            _Method = method;
            _Notes = notes;
        }
        #endregion

        #region Common Properties
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [DataMember]
        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        [DataMember]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        [DataMember]
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// Its serialized name follows this spelling, ISQuantityType.
        /// </summary>
        [DataMember]
        public bool ISQuantityType
        {
            get { return _IsQuantityType; }
            set { _IsQuantityType = value; }
        }

        [DataMember]
        public string Interpretation
        {
            get { return _Interpretation; }
            set { _Interpretation = value; }
        }

        [DataMember]
        public string NormalLow
        {
            get { return _NormalLow; }
            set { _NormalLow = value; }
        }

        [DataMember]
        public string NormalHigh
        {
            get { return _NormalHigh; }
            set { _NormalHigh = value; }
        }

        /// <summary>
        /// The property is spelled CriticallLow, and its serialized name follows that spelling, so
        /// renaming it breaks compatibility with existing payloads. The same holds for MsrlLow.
        /// </summary>
        [DataMember]
        public string CriticallLow
        {
            get { return _CriticalLow; }
            set { _CriticalLow = value; }
        }

        [DataMember]
        public string CriticalHigh
        {
            get { return _CriticalHigh; }
            set { _CriticalHigh = value; }
        }

        [DataMember]
        public string MsrlLow
        {
            get { return _MsrLow; }
            set { _MsrLow = value; }
        }

        [DataMember]
        public string MsrHigh
        {
            get { return _MsrHigh; }
            set { _MsrHigh = value; }
        }

        [DataMember]
        public string StatusCode
        {
            get { return _StatusCode; }
            set { _StatusCode = value; }
        }

        [DataMember]
        public string Method
        {
            get { return _Method; }
            set { _Method = value; }
        }

        /// <summary>
        /// Notes is the list passed to the constructor and may be null.
        /// </summary>
        [DataMember]
        public List<string> Notes
        {
            get { return _Notes; }
            set { _Notes = value; }
        }

        /// <summary>
        /// None of the three results is set by the constructor, so each holds ValidationCode's zero
        /// value until assigned.
        /// </summary>
        [DataMember]
        public ValidationCode InternalSimL1Result { get; set; }

        [DataMember]
        public ValidationCode InternalSimL2Result { get; set; }

        [DataMember]
        public ValidationCode InternalSimL3Result { get; set; }
        
        [DataMember]
        public long AnalytePKID { get; set; }

        /// <summary>
        /// FlagPKID is an int while AnalytePKID is a long, so values must fit the narrower type.
        /// </summary>
        [DataMember]
        public int FlagPKID { get; set; }

        /// <summary>
        /// The indicator strings are stored apart from the limit values above, and nothing derives
        /// one from the other.
        /// </summary>
        [DataMember]
        public string NormalLowIndicator { get; set; }

        [DataMember]
        public string NormalHighIndicator { get; set; }

        [DataMember]
        public string CriticalLowIndicator { get; set; }

        [DataMember]
        public string CriticalHighIndicator { get; set; }

        [DataMember]
        public string MsrLowIndicator { get; set; }

        [DataMember]
        public string MsrHighIndicator { get; set; }

        #endregion
    }
}

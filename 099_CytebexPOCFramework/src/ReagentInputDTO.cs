/*
 * Carries a reagent or cartridge lot as a data contract. The constructor sets only the panel name
 * and lot number; every other value is filled through its setter. The panel name is exposed as
 * TypeName, and that name is also its serialized name.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    [DataContract]
    public class ReagentInputDTO
    {
        #region private members
        private string _PanelName;
        private string _LotNum;        
        #endregion

        #region Constructors        
        
        public ReagentInputDTO(string panelName, string lotNum)
        {
            _PanelName = panelName;
            _LotNum = lotNum;
        }
        #endregion

        #region Common Properties
        /// <summary>
        /// Reads and writes _PanelName.
        /// </summary>
        [DataMember]
        public string TypeName
        {
            get { return _PanelName; }
            set { _PanelName = value; }
        }

        [DataMember]
        public string LotNum
        {
            get { return _LotNum; }
            set { _LotNum = value; }
        }
        #endregion

        #region Download Properties (Unique)
        [DataMember]
        public DateTimeOffset? ExpiryDate { get; set; }

        [DataMember]
        public DateTimeOffset? TorrelixCustExpiryDate { get; set; }

        [DataMember]
        public DateTimeOffset? ManufactureDate { get; set; }

        /// <summary>
        /// Unlike the other dates, QCDate is not nullable, so it holds DateTimeOffset's default
        /// value when unset.
        /// </summary>
        [DataMember]
        public DateTimeOffset QCDate { get; set; }

        [DataMember]
        public RCMStatus QCDirective { get; set; }

        [DataMember]
        public string TorrelixProductID { get; set; }

        [DataMember]
        public ValidationCode TORRELIXValidationCode { get; set; }

        [DataMember]
        public string TorrelixFluidCode { get; set; }

        [DataMember]
        public string TorrelixSensorCode { get; set; }

        [DataMember]
        public string TorrelixManufactureID { get; set; }

        /// <summary>
        /// Null means no key has been set.
        /// </summary>
        [DataMember]
        public long? CartridgeLotPKID { get; set; }

        [DataMember]
        public long? CartridgeTypePKID { get; set; }

        /// <summary>
        /// Limits are kept as text and not compared or parsed. A low limit above a high one passes
        /// through unchanged.
        /// </summary>
        [DataMember]
        public string LowStartLimit { get; set; }

        [DataMember]
        public string LowEndLimit { get; set; }

        [DataMember]
        public string HighStartLimit { get; set; }

        [DataMember]
        public string HighEndLimit { get; set; }

        [DataMember]
        public DateTimeOffset? UpdateTime{ get; set; }

        /// <summary>
        /// Here CUDCode is a plain int, while PatientInputDTO uses the UpdateAction enum for its
        /// field of the same name.
        /// </summary>
        [DataMember]
        public int CUDCode { get; set; }

        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// The default limits are stored apart from the current limits above, and nothing copies
        /// one set into the other.
        /// </summary>
        [DataMember]
        public string DefaultLowStartLimit { get; set; }

        [DataMember]
        public string DefaultLowEndLimit { get; set; }

        [DataMember]
        public string DefaultHighStartLimit { get; set; }

        [DataMember]
        public string DefaultHighEndLimit { get; set; }

        #endregion

    }
}

/*
 * Carries the control material of a QC test: product ID, name, lot, expiry, level and outcome,
 * plus a QC file definition key. Every property is a data member of the contract, so all seven
 * serialize. The constructor fills six of them, and deserialization sets them through the property
 * setters.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    #region User Story 98834: Punch TRIF-PA
    [DataContract]
    public class ControlInputDTO
    {
        private string _ProdID;
        private string _Name;
        private string _LotNum;
        private DateTimeOffset? _ExpirationDate;
        private string _LevelCode;
        private string _Outcome;

        /// <summary>
        /// prodID is optional and comes last, so callers that omit it leave ProductID null;
        /// QCFileDefPKID is not set here and stays 0 until assigned.
        /// </summary>
        public ControlInputDTO(string name, string lotNum, DateTimeOffset? expirationDate, string levelCode, string outcome, string prodID=null)
        {
            _Name = name;
            _LotNum = lotNum;
            _ExpirationDate = expirationDate;
            _LevelCode = levelCode;
            _Outcome = outcome;
            _ProdID = prodID;
        }

        #region US115642, M2000sp Implement M1000 IPU protocol spec for control
        [DataMember]
        public string ProductID { get { return _ProdID; } set { _ProdID = value; } }
        #endregion 

        [DataMember]
        public string Name { get { return _Name; } set { _Name = value; } }
        [DataMember]
        public string LotNum { get { return _LotNum; } set { _LotNum = value; } }
        [DataMember]
        public DateTimeOffset? ExpirationDate { get { return _ExpirationDate; } set { _ExpirationDate = value; } }
        [DataMember]
        public string LevelCode { get { return _LevelCode; } set { _LevelCode = value; } }
        [DataMember]
        public string Outcome { get { return _Outcome; } set { _Outcome = value; } }

        [DataMember]
        public long QCFileDefPKID { get; set; }
    }
    #endregion
}

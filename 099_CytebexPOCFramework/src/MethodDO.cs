/*
 * Data object for a method with an enable flag and a creation time. It also holds collections of
 * its test records, cartridge types, device model links and method analytes. It is the only class
 * here marked for data contract serialization, and only Enable and CreateTime carry DataMember.
 * The collections and any other members of this class are therefore left out of that contract.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Under DataContract, serialization is opt-in: a member must carry DataMember to be written,
    /// whether or not it is public.
    /// </summary>
    [DataContract]
    public class MethodDO : BaseDO
    {
        [DataMember]
        public virtual bool? Enable
        {
            get;
            set;
        }

        [DataMember]
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }


        #region Relations

    	/// <summary>
    	/// Has no DataMember, so DataContractSerializer does not write this collection. The setter
    	/// stores the reference only.
    	/// </summary>
    	private ICollection<TestRecordDO> _testRecords;
        public virtual ICollection<TestRecordDO> TestRecords
        {
            get{return _testRecords;}
    		set
    		{
                if(!ReferenceEquals( _testRecords, value))
                {
                    _testRecords = value;
                }
            }
        }

    	/// <summary>
    	/// Cartridge types are held directly here, while analytes and device models are reached
    	/// through linking objects.
    	/// </summary>
    	private ICollection<CartridgeTypeDO> _cartridgeTypes;
        public virtual ICollection<CartridgeTypeDO> CartridgeTypes
        {
            get{return _cartridgeTypes;}
    		set
    		{
                if(!ReferenceEquals( _cartridgeTypes, value))
                {
                    _cartridgeTypes = value;
                }
            }
        }

    	private ICollection<MethodByDeviceModelDO> _methodByDeviceModels;
        public virtual ICollection<MethodByDeviceModelDO> MethodByDeviceModels
        {
            get{return _methodByDeviceModels;}
    		set
    		{
                if(!ReferenceEquals( _methodByDeviceModels, value))
                {
                    _methodByDeviceModels = value;
                }
            }
        }

    	private ICollection<MethodAnalyteDO> _methodAnalytes;
        public virtual ICollection<MethodAnalyteDO> MethodAnalytes
        {
            get{return _methodAnalytes;}
    		set
    		{
                if(!ReferenceEquals( _methodAnalytes, value))
                {
                    _methodAnalytes = value;
                }
            }
        }

        #endregion
    }
}

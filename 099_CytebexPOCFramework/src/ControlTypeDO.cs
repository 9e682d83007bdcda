/*
 * Describes a control type with its manufacturer, level, active flag, RSKey and creation time. It
 * also holds an optional device model, given by key and by reference, and collections of related
 * cartridge-type links, RCMQCSetupDO rows and QCFileDefDO rows. As in the other data objects, the
 * key setter clears a device model whose ID no longer matches. The collection and reference
 * setters only store what they are given.
 */
using System;
using System.Collections.Generic;
namespace Cytebex.POC.Framework
{
    public class ControlTypeDO:BaseDO
    {
        private System.Nullable<long> _deviceModelPKID;
        private System.Collections.Generic.ICollection<ControlTypeByCartridgeTypeDO> _controlTypeByCartridgeTypes;
        private System.Collections.Generic.ICollection<RCMQCSetupDO> _rCMQCSetups;
        private DeviceModelDO _deviceModel;
        private System.Collections.Generic.ICollection<QCFileDefDO> _qCFileDefs;
        public virtual string Manufacturer { get; set;}
    
        public virtual Nullable<int> Level { get; set; }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        public virtual bool Active { get; set; }
    
        public virtual string RSKey { get; set; }
    
        /// <summary>
        /// Unlike the protected long keys elsewhere, this key is public and nullable. Assigning
        /// null clears any DeviceModel, because the lifted != comparison with null is true for a
        /// non-null ID, while null replacing null counts as unchanged.
        /// </summary>
        public virtual Nullable<long> DeviceModelPKID
        {
            get { return _deviceModelPKID; }
            set
            {
                if (_deviceModelPKID != value)
                {
                    if (DeviceModel != null && DeviceModel.ID != value)
                        DeviceModel = null;
                    _deviceModelPKID = value;
                }
            }
        }
    
        /// <summary>
        /// The collections start as null and are never created in this class, so callers must check
        /// for null or assign a collection before adding to it.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ControlTypeByCartridgeTypeDO> ControlTypeByCartridgeTypes
        {
            get { return _controlTypeByCartridgeTypes ; }
            set
            {
                if (!ReferenceEquals(_controlTypeByCartridgeTypes, value))
                {
                    _controlTypeByCartridgeTypes = value;
                }
            }
        }
    
        public virtual System.Collections.Generic.ICollection<RCMQCSetupDO> RCMQCSetups
        {
            get { return _rCMQCSetups ; }
            set
            {
                if (!ReferenceEquals(_rCMQCSetups, value))
                {
                    _rCMQCSetups = value;
                }
            }
        }
    
        public virtual DeviceModelDO DeviceModel
        {
            get { return _deviceModel; }
            set
            {
                if (!ReferenceEquals(_deviceModel, value))
                {                	
            	    _deviceModel = value;
                }
            }
        }
    
        public virtual System.Collections.Generic.ICollection<QCFileDefDO> QCFileDefs
        {
            get { return _qCFileDefs ; }
            set
            {
                if (!ReferenceEquals(_qCFileDefs, value))
                {
                    _qCFileDefs = value;
                }
            }
        }
    
    }
}

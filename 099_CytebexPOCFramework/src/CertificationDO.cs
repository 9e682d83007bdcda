/*
 * Represents one operator's certification on a device model, with status, lockout, run, expiration
 * and deletion data, an optional role, and collections of notes, tests, training material,
 * cartridge-type links, policy profiles and history rows. The user, device-model and role keys
 * each clear their loaded navigation object when changed to a value it no longer matches. GetKey
 * builds a text key from the Operator and DeviceModel objects, so both must be loaded before it is
 * called. Collection setters only swap references and never reconcile the child rows' own keys.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Cytebex.POC.Framework
{
    public class CertificationDO : BaseDO
    {
        

    	#region Methods

        /// <summary>
        /// Joins Operator.Code and DeviceModel.Name with a tilde; for example, code A12 and name M1
        /// give A12~M1. Operator and DeviceModel must both be non-null. Two certifications for the
        /// same operator and device model produce the same key.
        /// </summary>
        public override string GetKey()
        {
    	return Operator.Code + "~" + DeviceModel.Name;
        }


        #endregion

        #region Primitive properties

        public virtual System.DateTimeOffset? CreateTime { get; set; }
		
		public virtual string Status { get; set; }
		
		public virtual System.DateTimeOffset? UpdateTime { get; set; }
		
		public virtual short? CUDCode { get; set; }
    	
    	/// <summary>
    	/// Public user key tied to Operator: a changed value clears a loaded Operator whose ID
    	/// differs, so the old operator is not kept against the new key. Assigning Operator does
    	/// not update this key, and GetKey reads Operator, not this key.
    	/// </summary>
    	public virtual long UserPKID
    	{
    	    get { return _userPKID; }
    	    set
    	    {
    	        if (_userPKID != value)
    	        {
    	            if (Operator != null && Operator.ID != value)
    	            {
    	                Operator = null;
    	            }
    	            _userPKID = value;
    	        }
    	    }
        }
		
		public virtual System.DateTimeOffset? StartDate { get; set; }
		
		public virtual bool? Lockout { get; set; }
		
		public virtual System.DateTimeOffset? LastQCRunDate { get; set; }
		
		public virtual System.DateTimeOffset? ExpirationDate { get; set; }
		
		public virtual System.DateTimeOffset? GrantedExpirationDate { get; set; }
		
		public virtual System.DateTimeOffset? OriginalCertDate { get; set; }
		
		public virtual System.DateTimeOffset? LastAcquisitionTime { get; set; }
		
		public virtual string CertMethod { get; set; }
    	
    	/// <summary>
    	/// Follows the same pattern for DeviceModel. For example, changing the key to 6 while
    	/// DeviceModel has ID 2 leaves DeviceModel null, and GetKey then needs a model loaded
    	/// again.
    	/// </summary>
    	public virtual long DeviceModelPKID
    	{
    	    get { return _deviceModelPKID; }
    	    set
    	    {
    	        if (_deviceModelPKID != value)
    	        {
    	            if (DeviceModel != null && DeviceModel.ID != value)
    	            {
    	                DeviceModel = null;
    	            }
    	            _deviceModelPKID = value;
    	        }
    	    }
        }
		
		/// <summary>
		/// Non-nullable flags such as this one and IsDefault and IsInitialCert read false on a new
		/// instance, while DeleteTime stays null until set.
		/// </summary>
		public virtual bool Deleted { get; set; }
		
		public virtual System.DateTimeOffset? DeleteTime { get; set; }
		
		public virtual string CartridgeTypeNames { get; set; }
		
		public virtual bool IsDefault { get; set; }
		
		public virtual bool IsInitialCert { get; set; }
    	
    	/// <summary>
    	/// Role is optional: the nullable key lets null mean no role, and setting it to null clears
    	/// a loaded Role whose ID has a value.
    	/// </summary>
    	public virtual long? RolePKID
    	{
    	    get { return _rolePKID; }
    	    set
    	    {
                if (_rolePKID != value)
                {
                    if (Role != null && Role.ID != value)
                    {
                        Role = null;
                    }
                    _rolePKID = value;
                }
    	    }
        }
		
		public virtual string CertifiedBy { get; set; }

    	#endregion

    	#region Navigation properties

    	public virtual ICollection<CertificateNoteDO> CertificateNotes
    	{
    	    get { return _certificateNotes; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certificateNotes, value))
    	        {
    	            _certificateNotes = value;
    	        }
    	    }
        }
    	
    	public virtual ICollection<CertTestDO> CertTests
    	{
    	    get { return _certTests; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certTests, value))
    	        {
    	            _certTests = value;
    	        }
    	    }
        }
    	
    	public virtual ICollection<TrainingMaterialDO> TrainingMaterials
    	{
    	    get { return _trainingMaterials; }
    	    set
    	    {
    	        if (!ReferenceEquals(_trainingMaterials, value))
    	        {
    	            _trainingMaterials = value;
    	        }
    	    }
        }
    	
    	public virtual OperatorDO Operator
    	{
    	    get { return _operator; }
    	    set
    	    {
    	        if (!ReferenceEquals(_operator, value))
    	        {
    	            _operator = value;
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
    	
    	public virtual ICollection<CertificationByCartridgeTypeDO> CertificationByCartridgeTypes
    	{
    	    get { return _certificationByCartridgeTypes; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certificationByCartridgeTypes, value))
    	        {
    	            _certificationByCartridgeTypes = value;
    	        }
    	    }
        }
    	
    	public virtual RoleDO Role
    	{
    	    get { return _role; }
    	    set
    	    {
    	        if (!ReferenceEquals(_role, value))
    	        {
    	            _role = value;
    	        }
    	    }
        }
    	
    	/// <summary>
    	/// Holds CertPolicyProfileDO rows, each of which carries its own Certification navigation
    	/// and protected key; replacing this list changes neither of them.
    	/// </summary>
    	public virtual ICollection<CertPolicyProfileDO> APOCDMCertPolicyProfiles
    	{
    	    get { return _aPOCDMCertPolicyProfiles; }
    	    set
    	    {
    	        if (!ReferenceEquals(_aPOCDMCertPolicyProfiles, value))
    	        {
    	            _aPOCDMCertPolicyProfiles = value;
    	        }
    	    }
        }
        
        /// <summary>
        /// Holds history rows; each CertificationHstryDO has its own public certification key,
        /// guarded the same way against its Certification object.
        /// </summary>
        public virtual ICollection<CertificationHstryDO> CertificationHstries
    	{
    	    get { return _certificationHstries; }
    	    set
    	    {
    	        if (!ReferenceEquals(_certificationHstries, value))
    	        {
    	            _certificationHstries = value;
    	        }
    	    }
    	}
    	#endregion

    	#region Fields

    	/// <summary>
    	/// Backing fields for the guarded properties; the long keys start at 0 and the role key
    	/// starts at null until set.
    	/// </summary>
    	private long _userPKID;
    	private ICollection<CertificateNoteDO> _certificateNotes;
    	private long _deviceModelPKID;
    	private long? _rolePKID;
    	private ICollection<CertTestDO> _certTests;
    	private ICollection<TrainingMaterialDO> _trainingMaterials;
    	private OperatorDO _operator;
    	private DeviceModelDO _deviceModel;
    	private ICollection<CertificationByCartridgeTypeDO> _certificationByCartridgeTypes;
    	private RoleDO _role;
    	private ICollection<CertPolicyProfileDO> _aPOCDMCertPolicyProfiles;
    	private ICollection<CertificationHstryDO> _certificationHstries;
    	#endregion
    }
}

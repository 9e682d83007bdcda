/*
 * Links an analyte to a cartridge type, with an optional discipline and analyte group, plus
 * ordering and measurement fields. Each link is held twice: as a protected key and as a navigation
 * object. Writing a key keeps the pair consistent by clearing a navigation object whose ID no
 * longer matches. Writing a navigation object leaves the key untouched, so code that reassigns an
 * object must set its key separately.
 */
using System;
using System.Data.Spatial;
namespace Cytebex.POC.Framework
{
    public class AnalyteByCartridgeTypeDO:BaseDO
    {
        private long _analytePKID;
        private long _cartridgeTypePKID;
        private Nullable<long> _disciplinaryPKID;
        private Nullable<long> _analyteGroupPKID;
        private AnalyteDO _analyte;
        private CartridgeTypeDO _cartridgeType;
        private DisciplinaryDO _disciplinary;
        private AnalyteGroupDO _analyteGroup;

        /// <summary>
        /// The setter acts only when the key changes. Example: with key 5 and Analyte.ID 5, setting
        /// 7 clears Analyte and stores 7. Setting 7 again then does nothing, even if an Analyte
        /// with ID 9 has been assigned in the meantime. The key is protected, so outside code can
        /// change it only through a subclass.
        /// </summary>
        protected virtual long AnalytePKID
        {
            get { return _analytePKID; }
            set
            {
                if (_analytePKID != value)
                {
                    if (Analyte != null && Analyte.ID != value)
                    {
                        Analyte = null;
                    }
                    _analytePKID = value;
                }
            }
        }
    
        protected virtual long CartridgeTypePKID
        {
            get { return _cartridgeTypePKID; }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (CartridgeType != null && CartridgeType.ID != value)
                    {
                        CartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
            }
        }
    
        public virtual Nullable<System.DateTimeOffset> CreateTime { get; set; }
    
        public virtual Nullable<bool> IsMeasured { get; set; }
    
        public virtual string ValueType { get; set; }
    
        /// <summary>
        /// Disciplinary.ID is a plain long, and comparing it with null is always unequal. Clearing
        /// this key to null therefore always drops a loaded Disciplinary, while going from null to
        /// null changes nothing.
        /// </summary>
        protected virtual Nullable<long> DisciplinaryPKID
        {
            get { return _disciplinaryPKID; }
            set
            {
                if (_disciplinaryPKID != value)
                {
                    if (Disciplinary != null && Disciplinary.ID != value)
                    {
                        Disciplinary = null;
                    }
                    _disciplinaryPKID = value;
                }
            }
        }
    
        public virtual Nullable<int> AnalyteOrder { get; set; }
    
        protected virtual Nullable<long> AnalyteGroupPKID
        {
            get { return _analyteGroupPKID; }
            set
            {
                if (_analyteGroupPKID != value)
                {
                    if (AnalyteGroup != null && AnalyteGroup.ID != value)
                    {
                        AnalyteGroup = null;
                    }
                    _analyteGroupPKID = value;
                }
            }
        }

		#region Navigation properties

		/// <summary>
		/// Assigns only when the reference differs. It neither updates AnalytePKID nor checks that
		/// the object's ID matches it.
		/// </summary>
		public virtual AnalyteDO Analyte
		{
			get { return _analyte; }
			set
			{
				if (!ReferenceEquals(_analyte, value))
				{
		            _analyte = value;
	            }
	        }
		}

		public virtual CartridgeTypeDO CartridgeType
		{
			get { return _cartridgeType; }
			set
			{
				if (!ReferenceEquals(_cartridgeType, value))
				{
		            _cartridgeType = value;
	            }
	        }
		}

		public virtual DisciplinaryDO Disciplinary
		{
			get { return _disciplinary; }
			set
			{
				if (!ReferenceEquals(_disciplinary, value))
				{
		            _disciplinary = value;
	            }
	        }
		}

		public virtual AnalyteGroupDO AnalyteGroup
		{
			get { return _analyteGroup; }
			set
			{
				if (!ReferenceEquals(_analyteGroup, value))
				{
		            _analyteGroup = value;
	            }
	        }
		}
		#endregion
    }
}

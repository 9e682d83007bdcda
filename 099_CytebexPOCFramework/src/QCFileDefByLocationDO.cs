/*
 * Links a QC file definition to a location, each held as a non-nullable long key and a loaded
 * object, plus an optional creation time. Changing a key to a value that differs from the loaded
 * object's ID clears that object, while assigning an object leaves its key unchanged.
 */
using System;



namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents QCFileDefByLocation DTO.
    /// </summary>
    public class QCFileDefByLocationDO : BaseDO
    {
        public QCFileDefByLocationDO()
        {

        }

        /// <summary>
        /// Non-nullable, so an unset key reads as 0 rather than null.
        /// </summary>
        private long _qCFileDefPKID;

        public virtual long QCFileDefPKID
        {
            get { return _qCFileDefPKID; }
            set
            {
                if (_qCFileDefPKID != value)
                {
                    if (this.QCFileDef != null)
                        if (this.QCFileDef.ID != value)
                            this.QCFileDef = null;
                    _qCFileDefPKID = value;
                }
            }
        }

        private long _locationPKID;
    
        /// <summary>
        /// With Location.ID of 8, setting 9 clears Location and setting 8 keeps it; assigning
        /// Location does not update this key.
        /// </summary>
        public virtual long LocationPKID
        {
    	    get { return _locationPKID;}
    	    set 
            {
                if (_locationPKID != value)
                {
                    if (this.Location != null)
                        if (this.Location.ID != value)
                            this.Location = null;
                    _locationPKID = value;
                }
            }
        }

        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }
        
        private LocationDO _location;
        
        /// <summary>
        /// Only the reference is compared; the same instance assigned again is left as it is.
        /// </summary>
        public virtual LocationDO Location
        {
    	    get { return _location;}
    	    set 
            {
                if (!object.ReferenceEquals(_location, value))
                {
                    _location = value;
                }
            }
        }
        
        private QCFileDefDO _qCFileDef;

        public virtual QCFileDefDO QCFileDef
        {
            get { return _qCFileDef; }
            set
            {
                if (!object.ReferenceEquals(_qCFileDef, value))
                {
                    _qCFileDef = value;
                }
            }
        }

    }
}

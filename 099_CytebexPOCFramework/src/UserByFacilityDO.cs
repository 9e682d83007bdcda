using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Grants a login (a web user) access to one facility.
    /// </summary>
    public class UserByFacilityDO : BaseDO
    {
        #region Primitive properties

        public virtual string LoginID { get; set; }

        private long _facilityPKID;
        public virtual long FacilityPKID
        {
            get { return _facilityPKID; }
            set
            {
                if (_facilityPKID != value)
                {
                    // A loaded Facility whose ID differs from the new key is dropped.
                    if (Facility != null && Facility.ID != value)
                    {
                        Facility = null;
                    }
                    _facilityPKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private LocationDO _facility;
        public virtual LocationDO Facility
        {
            get { return _facility; }
            set
            {
                if (!ReferenceEquals(_facility, value))
                {
                    _facility = value;
                }
            }
        }

        #endregion
    }
}

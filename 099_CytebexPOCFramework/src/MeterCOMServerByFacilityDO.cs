/*
 * Keeps a meter COM server to facility link as two protected long keys alongside the two loaded
 * objects. Each key setter compares the new key with its object's ID and drops the object on a
 * mismatch. The public object setters only store the reference and never touch the keys, so after
 * assigning an object the matching key has to be set separately for the two to agree.
 */
using System;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Join row mapping a meter COM server to a facility. The facility end is the Location
    /// property.
    /// </summary>
    public class MeterCOMServerByFacilityDO : BaseDO
    {
        private long _meterCOMServerPKID;
        private long _facilityPKID;

        private LocationDO _location;
       private MeterCOMServerDO _meterCOMServer;
       /// <summary>
       /// Example: with the key at 3 and MeterCOMServer.ID at 3, setting 8 clears MeterCOMServer
       /// and stores 8. Setting 3 again changes nothing.
       /// </summary>
       protected virtual long MeterCOMServerPKID
       {
           get { return _meterCOMServerPKID; }

           set
           {
               if (_meterCOMServerPKID != value)
               {
                   if (this.MeterCOMServer != null
                       && this.MeterCOMServer.ID != value)
                   {
                       this.MeterCOMServer = null;
                   }

                   _meterCOMServerPKID = value;
               }
           }
       }

       /// <summary>
       /// The key is named FacilityPKID but checks against Location.ID, and clears Location when
       /// they differ.
       /// </summary>
       protected virtual long FacilityPKID
       {
           get { return _facilityPKID; }

           set
           {
               if (_facilityPKID != value)
               {
                   if (this.Location != null
                       && this.Location.ID != value)
                   {
                       this.Location = null;
                   }

                   _facilityPKID = value;
               }
           }
       }

       public virtual Nullable<DateTimeOffset> CreateTime
       {
           get;
           set;
       }


        public virtual LocationDO Location
        {
            get
            {
                return _location;
            }

            set
            {
                // Assigning a Location whose ID differs from FacilityPKID leaves that mismatch in
                // place. A later FacilityPKID set to its current value is skipped by the equality
                // check, so it does not resolve the mismatch.
                if (!Object.ReferenceEquals(_location, value))
                {
                    _location = value;
                }
            }
        }

        public virtual MeterCOMServerDO MeterCOMServer
        {
            get
            {
                return _meterCOMServer;
            }

            set
            {
                if (!Object.ReferenceEquals(_meterCOMServer, value))
                {
                    _meterCOMServer = value;
                }
            }
        }
    }
}

/*
 * Tracking status entry identified by RSKey and Code, with two nullable flags for lot edit display
 * and tracking search, and the cartridge lots in this status. CartridgeLots starts null, and its
 * setter replaces the field only for a different instance.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{

    public partial class RCMTrackingStatusDO : BaseDO
    {

        #region properties
        public virtual string RSKey
        {
            get;
            set;
        }

        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so null stays distinct from false; the code here does not decide how to treat
        /// it, and the same holds for TrackingSearchOption.
        /// </summary>
        public virtual Nullable<bool> LotEditDisplay
        {
            get;
            set;
        }
        public virtual Nullable<bool> TrackingSearchOption
        {
            get;
            set;
        }

        public virtual string Code { get; set; }

        /// <summary>
        /// Has no initializer, so it defaults to null.
        /// </summary>
        private ICollection<CartridgeLotDO> _cartridgeLots;
        public virtual ICollection<CartridgeLotDO> CartridgeLots
        {
            get
            {

                return _cartridgeLots;


            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeLots, value))
                {
                    _cartridgeLots = value;
                }
            }
        }




        #endregion
        #region constructors
        public RCMTrackingStatusDO() : base()
        {
        }
        #endregion


    }
}

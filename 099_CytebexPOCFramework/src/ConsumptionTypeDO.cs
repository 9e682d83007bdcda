/*
 * Models a consumption type with a creation time and the collection of consumptions that point to
 * it through ConsumptionDO.ConsumptionType.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class ConsumptionTypeDO : BaseDO
    {
        #region Properties

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        #endregion

        #region	Navigator properties

        private ICollection<ConsumptionDO> _consumptions;
        public virtual ICollection<ConsumptionDO> Consumptions
        {
            get
            {
                return this._consumptions;
            }

            // Stores the given collection instance itself and skips the write for the same
            // reference; null is accepted.
            set
            {
                if (!ReferenceEquals(this._consumptions, value))
                {
                    this._consumptions = value;
                }
            }
        }

        #endregion
    }
}

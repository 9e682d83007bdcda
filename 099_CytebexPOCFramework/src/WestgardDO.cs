/*
 * Holds one set of Westgard QC rule switches together with the QC analyte definitions linked to
 * it. Each switch is a nullable bool, so it can be true, false or left unset.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class WestgardDO : BaseDO
    {
        private System.Collections.Generic.ICollection<QCAnalyteDefDO> _qCAnalyteDefs;

        public virtual Nullable<bool> Rule1of2s { get; set; }

        public virtual Nullable<bool> Rule1of3s { get; set; }

        public virtual Nullable<bool> Rule2of2s { get; set; }

        public virtual Nullable<bool> RuleRof4s { get; set; }

        public virtual Nullable<bool> Rule32of2s { get; set; }

        public virtual Nullable<bool> Rule4of1s { get; set; }

        public virtual Nullable<bool> Rule10x { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        public virtual System.Collections.Generic.ICollection<QCAnalyteDefDO> QCAnalyteDefs
        {
            get
            {
                return this._qCAnalyteDefs;
            }
            // The collection is replaced only when a different instance is passed. The check
            // compares references, so an equal but separate collection still replaces the stored
            // one.
            set
            {
                if (!System.Object.ReferenceEquals(this._qCAnalyteDefs, value))
                {
                    this._qCAnalyteDefs = value;
                }
            }
        }
    }
}

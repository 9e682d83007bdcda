/*
 * Data object that adds a creation time and two collection links to the shared BaseDO members.
 * Both collection properties only hold what they are given. Each getter returns the instance last
 * assigned and never builds one, so reading before any assignment yields null, and callers must
 * check for that before adding items.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class DisciplinaryDO : BaseDO
    {
        #region Extra Properties
        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        /// <summary>
        /// Backing store for AnalyteByCartridgeTypes; it stays null until the setter receives a
        /// collection.
        /// </summary>
        private ICollection<AnalyteByCartridgeTypeDO> _analyteByCartridgeTypes;
        public virtual ICollection<AnalyteByCartridgeTypeDO> AnalyteByCartridgeTypes
        {
            get
            {
                if (_analyteByCartridgeTypes == null)
                {
                    // EF 4.1 useless code
                    System.Collections.IEnumerable unused = _analyteByCartridgeTypes;
                }
                return _analyteByCartridgeTypes;
            }
            set
            {
                // Stores the value only when it is a different reference, so reassigning the same
                // instance leaves the field untouched.
                if (!System.Object.ReferenceEquals(_analyteByCartridgeTypes, value))
                {
                    _analyteByCartridgeTypes = value;
                }
            }
        }

        private ICollection<MethodAnalyteByCartridgeTypeDO> _torreLixMethodAnalyteByCartridgeTypes;
        public virtual ICollection<MethodAnalyteByCartridgeTypeDO> TORRELIXMethodAnalyteByCartridgeTypes
        {
            get
            {
                if (_torreLixMethodAnalyteByCartridgeTypes == null)
                {
                    // EF 4.1 useless code
                    System.Collections.IEnumerable unused = _torreLixMethodAnalyteByCartridgeTypes;
                }
                return _torreLixMethodAnalyteByCartridgeTypes;
            }
            set
            {
                // Same reference guard as above: a new instance replaces the old one wholesale and
                // no items are merged.
                if (!System.Object.ReferenceEquals(_torreLixMethodAnalyteByCartridgeTypes, value))
                {
                    _torreLixMethodAnalyteByCartridgeTypes = value;
                }
            }
        }

        #endregion
    }
}

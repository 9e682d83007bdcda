/*
 * Holds a panel's flags, service code and creation time, the analytes it reports, and a
 * CartridgeTypePKID key paired with the loaded CartridgeType. Changing the key drops a
 * CartridgeType with another ID, while assigning CartridgeType leaves the key as it was.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// A test panel of a cartridge type and the analytes it reports.
    /// </summary>
    public class PanelDO : BaseDO
    {
        #region Primitive properties

        public virtual Nullable<bool> Active { get; set; }

        public virtual Nullable<int> AccessMask { get; set; }

        public virtual string TestServiceCode { get; set; }

        public virtual Nullable<DateTimeOffset> CreateTime { get; set; }

        private Nullable<long> _cartridgeTypePKID;
        protected virtual Nullable<long> CartridgeTypePKID
        {
            get { return _cartridgeTypePKID; }
            set
            {
                // Setting the current key again does nothing, so a CartridgeType with another ID
                // that was loaded earlier stays.
                if (_cartridgeTypePKID != value)
                {
                    // A loaded CartridgeType whose ID differs from the new key is dropped.
                    if (CartridgeType != null && CartridgeType.ID != value)
                    {
                        CartridgeType = null;
                    }
                    _cartridgeTypePKID = value;
                }
            }
        }

        #endregion

        #region Navigation properties

        private CartridgeTypeDO _cartridgeType;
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

        private ICollection<AnalyteByPanelDO> _analyteByPanels;
        public virtual ICollection<AnalyteByPanelDO> AnalyteByPanels
        {
            // Returns null until a collection is assigned, since nothing in this class creates it.
            // The setter only swaps the reference.
            get { return _analyteByPanels; }
            set
            {
                if (!ReferenceEquals(_analyteByPanels, value))
                {
                    _analyteByPanels = value;
                }
            }
        }

        #endregion
    }
}

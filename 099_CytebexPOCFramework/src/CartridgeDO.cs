/*
 * Holds one cartridge record: barcode, serial number, image path, chamber height, a used flag, and
 * both a key and a loaded object for the lot it belongs to. The key setter drops the loaded lot
 * when the new key no longer matches that lot's ID, so the two can't name different lots.
 * Assigning the lot object never updates the key.
 */
using System;
using System.Runtime.Serialization;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// With DataContract, only members marked DataMember are serialized, and in this class those
    /// are Barcode and SerialNum, so the lot key, times and lot object are left out.
    /// </summary>
    [DataContract]
    public class CartridgeDO : BaseDO
    {
        private long? _cartridgeLotPKID;

        private CartridgeLotDO _cartridgeLot;
        #region Primitive Properties

        [DataMember]
        public virtual string Barcode { get; set; }

        public virtual long? CartridgeLotPKID
        {
            get
            {
                return _cartridgeLotPKID;
            }
            set
            {
                if (_cartridgeLotPKID != value)
                {
                    // Example: CartridgeLot has ID 5 and the key is set to 7, so CartridgeLot
                    // becomes null and the key reads 7.
                    if (CartridgeLot != null && CartridgeLot.ID != value)
                    {
                        CartridgeLot = null;
                    }
                    _cartridgeLotPKID = value;
                }
            }
        }

        [DataMember]
        public virtual string SerialNum { get; set; }

        public virtual DateTimeOffset? CreateTime { get; set; }

        public virtual string ImagePath { get; set; }

        public virtual string ChamberHeight { get; set; }

        public virtual bool? IsUsed { get; set; }

        #endregion
        #region Navigation Properties

        public virtual CartridgeLotDO CartridgeLot
        {
            get
            {
                return _cartridgeLot;
            }
            set
            {
                if (!object.ReferenceEquals(_cartridgeLot, value))
                {
                    _cartridgeLot = value;
                }
            }
        }

        #endregion
    }
}

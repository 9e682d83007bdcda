/*
 * Holds one cartridge lot as a read-only cached record. The constructor copies every argument into
 * a private field, and the properties only read those fields back. The numeric key becomes the
 * string ID on the base type, which is set up by its parameterless constructor first.
 */
using System;

namespace Cytebex.POC.DM.Framework
{
    public class CachedCartridgeLotDTO : CachedItemDTO
    {
        private string _TypeName;

        private string _LotNum;
        /// <summary>
        /// Nullable dates: null means no date was supplied, so readers must check HasValue before
        /// comparing.
        /// </summary>
        private DateTime? _cartExpiredDate;

        private DateTime? _RmTempExpiredDate;

        private long _cartridgeTypePKID;

        private string _ManufactureID;
        private string _ProductID;

        /// <summary>
        /// Four parameters are strings, so swapping lotNum, cartTypeName, manufID or productID at a
        /// call site still compiles but stores values under the wrong property.
        /// </summary>
        public CachedCartridgeLotDTO(long pkid, 
            string cartTypeName, 
            string lotNum, 
            DateTime? cartExpiredDate, 
            long cartridgeTypePKID,
            DateTime? rmTempExpirationDate,
            string manufID,
            string productID )
        {
            // Concatenating with an empty string turns the key into text, e.g. 42 becomes "42".
            ID = pkid + "";
            _TypeName = cartTypeName;
            _LotNum = lotNum;
            _cartExpiredDate = cartExpiredDate;
            _cartridgeTypePKID = cartridgeTypePKID;
            _RmTempExpiredDate = rmTempExpirationDate;
            _ManufactureID = manufID;
            _ProductID = productID;
        }

        //Public Members
        public string CartridgeTypeName
        {
            get
            {
                return this._TypeName;
            }
        }


        public string LotNum
        {
            get
            {return _LotNum;
            }
        }

    
        public DateTime? CartridgeExpiredDate
        {
            get
            {
                return _cartExpiredDate;
            }
        }

        public DateTime? RmTempExpiredDate
        {
            get
            {
                return _RmTempExpiredDate;
            }
        }

        public long CartridgeTypePKID
        {

            get
            {
                return _cartridgeTypePKID;
            }
        }

        public string ManufactureID
        {
            get
            {
                return _ManufactureID;
            }
        }


        public string ProductID
        {
            get
            {
                return _ProductID;
            }
        }
    }
}

/*
 * Reagent type data object with a creation time and two navigation collections, cartridge types
 * and QC file definitions. Both collections start null and change only when a different instance
 * is assigned, so callers must check for null before enumerating them.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{

    public partial class ReagentTypeDO : BaseDO
    {
        #region properties
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            get;
            set;
        }



        private ICollection<CartridgeTypeDO> _cartridgeTypes = null;
        public virtual ICollection<CartridgeTypeDO> CartridgeTypes
        {
            get
            {
                return _cartridgeTypes;


            }
            set
            {
                // Reference comparison: assigning the same list object is skipped, but a list with
                // equal contents still replaces it.
                if (!object.ReferenceEquals(_cartridgeTypes, value))
                {
                    _cartridgeTypes = value;
                }
            }
        }



        private ICollection<QCFileDefDO> _qCFileDefs = null;
        public virtual ICollection<QCFileDefDO> QCFileDefs
        {
            get
            {
                return _qCFileDefs;


            }
            set
            {
                if (!object.ReferenceEquals(_qCFileDefs, value))
                {
                    _qCFileDefs = value;
                }
            }
        }




        #endregion
        #region constructors
        public ReagentTypeDO() : base()
        {
        }
        #endregion


    }
}

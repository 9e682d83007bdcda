/*
 * Data object for a material that holds only a creation time and three collections: inventory
 * admin settings, location inventories and replenish records. Each setter stores the given
 * collection reference when it differs and never creates one, so every collection starts null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cytebex.POC.Framework.DMLMessage;

namespace Cytebex.POC.Framework
{
    public class MaterialDO : BaseDO
    {
        public virtual DateTimeOffset? CreateTime
        {
            get;
            set;
        }


        #region Relations

    	private ICollection<InventoryAdminDO> _inventoryAdmins;
        /// <summary>
        /// Holds InventoryAdminDO rows. Adding one here does not set its MaterialPKID.
        /// </summary>
        public virtual ICollection<InventoryAdminDO> InventoryAdmins
        {
            get{return _inventoryAdmins;}
    		set
    		{
                if(!ReferenceEquals( _inventoryAdmins, value))
                {
                    _inventoryAdmins = value;
                }
            }
        }

    	private ICollection<LocationInventoryDO> _locationInventories;
        /// <summary>
        /// Assigning this collection does not set Material on the records it contains.
        /// </summary>
        public virtual ICollection<LocationInventoryDO> LocationInventories
        {
            get{return _locationInventories;}
    		set
    		{
                if(!ReferenceEquals( _locationInventories, value))
                {
                    _locationInventories = value;
                }
            }
        }

    	private ICollection<ReplenishDO> _replenishes;
        /// <summary>
        /// Same reference-only setter as the two collections above.
        /// </summary>
        public virtual ICollection<ReplenishDO> Replenishes
        {
            get{return _replenishes;}
    		set
    		{
                if(!ReferenceEquals( _replenishes, value))
                {
                    _replenishes = value;
                }
            }
        }

        #endregion
    }
}

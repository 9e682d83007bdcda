using System;
using System.Data.Objects;
using System.Linq.Expressions;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.DBInfo;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
   /// <summary>
   /// Two generic Find overloads that always return null. The key-based one builds an inventory
   /// entry with a count of 122 and attaches it to a new cartridge type's list, but neither object
   /// is saved or returned.
   /// </summary>
   public class ExpressionTest
    {
        public virtual T Find<T>(long id) where T : BaseDO
        {

            LocationInventoryDO locInv = new LocationInventoryDO();
            locInv.Count = 122;

            CartridgeTypeDO cType = new CartridgeTypeDO();
            cType.LocationInventories = new List<LocationInventoryDO>();
            cType.LocationInventories.Add(locInv);



            return null;
        }

        public virtual T Find<T>(Func<T, bool> prediacte) where T : BaseDO
        {


            return null;


        }
    }
}

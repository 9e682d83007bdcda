/*
 * Loads the first cartridge lot, builds an RCMQCRecordDO for it stamped with the current time, and
 * saves it through the same DataAccessor; First() throws when no lot exists.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class RCMProfileTest
    {
        public static void TestInsert()
        {
            var _da = new DataAccessor();
            var cartridgeLot = _da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).First();

            var newProfile = new RCMQCRecordDO
            {              
                CartridgeLot = cartridgeLot,
                QCTestTime = DateTime.Now                                          
            };

            _da.SaveChanges(newProfile);
            
        }
    }
}

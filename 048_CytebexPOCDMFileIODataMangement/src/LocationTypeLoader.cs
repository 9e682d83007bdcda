/*
 * Imports location types from rows of name, description and base flag, and skips names already
 * stored. New types form a chain: each gets the previous new type from this file as its parent. So
 * new rows A, B, C give B under A and C under B. Rows for existing types neither join nor break
 * the chain. All new types are saved in one call at the end, and their count is returned.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class LocationTypeLoader : BaseDataLoader
    {
        public override int Load(FileEntity entity)
        {

            int rowCount = 0;
            List<BaseDO> existed = new List<BaseDO>();
            LocationTypeDO newLocType = null;
            LocationTypeDO parentLocType = null;
            foreach (List<string> row in entity.ContentData)
            {
                LocationTypeDO locType = DataAccessor.GetInstance().Find<LocationTypeDO>(new LocationTypeDO(), row[0]);
               
                if (locType == null)
                {
                    newLocType = new LocationTypeDO
                  {
                      Name = row[0],
                      Description = row[1],
                      IsBase = (row[2].Equals("1")) ? true : false // IsBase

                  };

                    //first loaded should no have base type        
                    if(parentLocType!=null)
                    {
                        newLocType.LocationTypeParent = parentLocType;
                    }
                    existed.Add(newLocType);
                    parentLocType = newLocType;
                    rowCount++;
                }
               
            }

            DataAccessor.GetInstance().SaveChanges(existed);

            return rowCount;
        }
    }
}

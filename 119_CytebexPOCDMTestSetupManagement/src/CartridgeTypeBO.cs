/*
 * Merges an incoming cartridge type into a stored one in place. Nullable flags are copied only
 * when they are set. The analyte assignments are reconciled by ID: matched entries are updated,
 * unknown IDs become new entries, and stored entries absent from the update are removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.TestSetupManagement
{
    internal class CartridgeTypeBO : ICartridgeTypeBO
    {

        public void Update(CartridgeTypeDO original, CartridgeTypeDO update)
        {
            // When either argument is null, nothing changes.
            if (original != null && update != null)
            {
                if (update.Active.HasValue)
                {
                    original.Active = update.Active;
                }

                if (update.DisplayOrder.HasValue)
                {
                    original.DisplayOrder = update.DisplayOrder;
                }

                // A null or empty analyte list leaves the stored assignments untouched rather than
                // clearing them.
                if (update.AnalyteByCartridgeTypes != null && update.AnalyteByCartridgeTypes.Count > 0)
                {
                    //delete first
                    List<AnalyteByCartridgeTypeDO> needDeleteAnalyte = original.AnalyteByCartridgeTypes.ToList();
                    List<AnalyteByCartridgeTypeDO> updatedAnalyte = update.AnalyteByCartridgeTypes.ToList();
                    List<AnalyteByCartridgeTypeDO> newAnalyteBy = new List<AnalyteByCartridgeTypeDO>();

                    // For example, stored IDs {1,2,3} and update {2,5}: entry 2 is overwritten in
                    // place, a new entry copied from 5 is queued, and 1 and 3 stay in
                    // needDeleteAnalyte.
                    foreach (AnalyteByCartridgeTypeDO analyteBy in updatedAnalyte)
                    {
                       AnalyteByCartridgeTypeDO found = original.AnalyteByCartridgeTypes.Where(c => c.ID == analyteBy.ID).FirstOrDefault();
                       if (found != null)
                       {
                           _UpdateAnalyteBy(analyteBy, found);
                           needDeleteAnalyte.Remove(found);
                       }
                       else
                       {
                           AnalyteByCartridgeTypeDO newAnalyte = new AnalyteByCartridgeTypeDO();
                           _UpdateAnalyteBy(analyteBy, newAnalyte);
                           newAnalyteBy.Add(newAnalyte);
                       }
                    }

                    // Removals and additions run after the loop, so the stored collection is not
                    // changed while it is being searched.
                    if (needDeleteAnalyte.Count > 0)
                    {
                        foreach (AnalyteByCartridgeTypeDO analyteBy in needDeleteAnalyte)
                        {
                            original.AnalyteByCartridgeTypes.Remove(analyteBy);
                        }
                    }

                    if (newAnalyteBy.Count > 0)
                    {
                        foreach (AnalyteByCartridgeTypeDO analyteBy in newAnalyteBy)
                        {
                            original.AnalyteByCartridgeTypes.Add(analyteBy);
                        }
                    }
                }
            }
        }


        #region private

        private void _UpdateAnalyteBy(AnalyteByCartridgeTypeDO source, AnalyteByCartridgeTypeDO dest)
        {
            // IsMeasured is copied only when it has a value. The other fields, including ID, are
            // always overwritten, and Analyte and Disciplinary become shared references.
            if (source.IsMeasured.HasValue)
            {
                dest.IsMeasured = source.IsMeasured;
            }

            dest.ID = source.ID;
            dest.Name = source.Name;
            dest.ValueType = source.ValueType;
            dest.Analyte = source.Analyte;
            dest.Disciplinary = source.Disciplinary;
        }

        #endregion
    }
}

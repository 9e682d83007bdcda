/*
 * Simulates one ancillary test item. It adds a single item built from the first analyte, with the
 * quantity and quality values supplied by virtual hooks that subclasses override.
 */
using System;
using System.Linq;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class AncillaryItemSim : BloodItemSim 
    {
        public AncillaryItemSim()
        {
        }

        public override void FillItems(TestRecordDO record)
        {
            var item = new TestItemDO();
            item.SequenceNum = Guid.NewGuid();
            // First throws if GetAnalytes yields nothing. The display name copies the analyte's
            // nickname.
            item.Analyte = GetAnalytes().First();
            item.QuantityValue = GetQuantityValue();
            item.QualityValue = GetQualityValue();
            item.DisplayName = item.Analyte.NickName;
            record.TestItems.Add(item);
        }

        protected virtual int GetQuantityValue()
        {
            return ran2.Next(96, 101); // [96-100] random value
        }
        protected virtual string GetQualityValue()
        {
            return "";
        }
    }
}

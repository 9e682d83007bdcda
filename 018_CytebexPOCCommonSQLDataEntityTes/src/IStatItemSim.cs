using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class IStatItemSim : BaseItemSim
    {
        /// <summary>
        /// The analyte list is loaded on first use, not in the constructor.
        /// </summary>
        private bool _Started = false;
        private List<AnalyteDO> _Analytes = new List<AnalyteDO>();
        protected Random ran2 = new Random();

        public IStatItemSim() { }

        public override List<AnalyteDO> GetAnalytes()
        {
            return _Analytes;
        }

        /// <summary>
        /// Each call replaces record.TestItems, so items added earlier are dropped.
        /// </summary>
        public override void FillItems(TestRecordDO record)
        {
            if (!_Started)
            {
                Start();
            }

            record.TestItems = new List<TestItemDO>();
            foreach (AnalyteDO ad in _Analytes)
            {
                TestItemDO testItem = new TestItemDO();
                testItem.DisplayName = ad.Name;
                testItem.SequenceNum = Guid.NewGuid();
                testItem.Analyte = ad;
                // Next(170, 200) returns a value from 170 to 199, because the upper bound is
                // exclusive.
                testItem.QuantityValue = ran2.Next(170, 200);

                record.TestItems.Add(testItem);
            }

        }
        //Initialize Analyte list which is specific for this device type
        //An alternative would be to pick up analyte automatically. Simplicity 
        //is chosen over elegance here.
        private void Start() 
        {
            // The guard stops the analyte list from being loaded and appended more than once.
            if (_Started)
            {
                return;
            }

            List<AnalyteDO> analytes = _DataAccessor.Load(new AnalyteDO());
            foreach (AnalyteDO analyte in analytes)
            {
                AnalyteDO an = analyte;
                string analyteType = an.type;
                string typeName = GetAnalyteType().ToString();
                // Only add the anslytes of string value 'i-STAT' currently, Or the others analytes will be added. 
                if (typeName.Equals(analyteType))
                {
                    _Analytes.Add(an);
                }
            }
            // The flag is set only after the loop finishes, so an exception during loading leaves
            // it false and the next call tries again.
            _Started = true;
        }

        public override string GetAnalyteType() 
        {
            return "iSTAT";
        }
    }
}

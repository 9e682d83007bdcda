/*
 * Rewrites test record filter groups before a query. A group is kept as is unless its first filter
 * is named Alert. In that case it is replaced by a single Boolean OperatorCertified = "0" filter
 * when the cached flags contain OPERATOR_CERT_EXPIRED, and dropped otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class TestRecordFilterPreProcessor : FilterPreprocessor
    {
        public TestRecordFilterPreProcessor()
        {
            // _Init is called here, so it has run before any filter processing on this instance.
            _Init();
        }

        protected override List<List<BaseDO>> _ProcessDDOBasedFilter(List<List<BaseDO>> filterListInput)
        {
            List<List<BaseDO>> processedFList = new List<List<BaseDO>>();
            foreach (var fc in filterListInput)
            {

                // fc.First() throws on an empty group. A first item that is not a FilterDO gives
                // null, and firstf.Name then throws.
                var firstf = fc.First() as FilterDO;

                if (firstf.Name == "Alert")
                {
                    if (_FlagCachedItems.Where(c => c.Key == FlagDef.OPERATOR_CERT_EXPIRED).FirstOrDefault() != null)
                    {
                        FilterDO newFilter = new FilterDO()
                        {
                            Name = "OperatorCertified",
                            ItemValues = "0",
                            DataType = FilterDataType.Boolean,
                            FromTarget = firstf.FromTarget
                        };
                        List<BaseDO> newFilterList = new List<BaseDO>();
                        newFilterList.Add(newFilter);
                        processedFList.Add(newFilterList);
                    }
                }
                else processedFList.Add(fc);
            }

            return processedFList;
        }

    }
}

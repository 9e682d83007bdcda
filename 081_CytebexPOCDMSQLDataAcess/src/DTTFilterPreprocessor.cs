/*
 * Adjusts filter groups before a search runs. An operator-full-name filter whose value is "0"
 * becomes a list filter over the keys of operators with neither a first nor a last name. An empty
 * date filter gets DefaultFilterPreProcessor._InvalidDTTDef. PreProcessFilter replaces
 * FilterPreprocessor.PreProcessFilter instead of calling it, but the base constructor still runs
 * _Init. Filters are changed in place, so callers holding the same FilterDO objects see the edits.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.SQLDataAcess
{
    public class DTTFilterPreprocessor : FilterPreprocessor
    {
        /// <summary>
        /// Only the first element of each inner list is examined. Lists that are empty or start
        /// with null are left out of the result, and the rest keep their order.
        /// </summary>
        public override List<List<BaseDO>> PreProcessFilter(List<List<BaseDO>> filterList)
        {
            List<List<BaseDO>> resultList = new List<List<BaseDO>>();

            foreach (var lst in filterList)
            {
                var aFilter = lst.FirstOrDefault();
                if (aFilter != null)
                {
                    var recordFilter = aFilter as FilterDO;
                    if (recordFilter.Name == OperatorConstant.OperatorFullName && recordFilter.ItemValues == "0")
                    {
                        TransformOprBlankNameFilter(recordFilter);
                        resultList.Add(lst);

                    }
                    else if (recordFilter.DataType == FilterDataType.Date && String.IsNullOrEmpty(recordFilter.ItemValues))
                    {
                        recordFilter.ItemValues = DefaultFilterPreProcessor._InvalidDTTDef;
                        resultList.Add(lst);
                    }
                    else
                    {
                        resultList.Add(lst);
                    }
                }
            }

            return resultList;

        }

        /// <summary>
        /// Renames, retypes and returns the same filter object. Example: operators 4 and 9 with
        /// blank names give the value items [4, 9].
        /// </summary>
        public FilterDO TransformOprBlankNameFilter(FilterDO filter)
        {
            DataAccessor _DataAccessor = new DataAccessor();
            filter.Name = "OperatorPKID";
            var query = _DataAccessor.LoadQuery<Cytebex.POC.Framework.OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges);
            IQueryable<OperatorDO> qcIDs = null;
            qcIDs = query.Where(c => (string.IsNullOrEmpty(c.FirstName) && string.IsNullOrEmpty(c.LastName)));
            List<long> filterResult = new List<long>();
            foreach (OperatorDO item in qcIDs)
            {
                filterResult.Add(item.ID);
            }
            // With no blank-name operators the key list would be empty, so -1 is added to keep the
            // list filter non-empty.
            if (filterResult.Count == 0)
                filterResult.Add(-1);
            filter.DataType = FilterDataType.List;
            filter.SetValueItems(filterResult.ToArray());
            return filter;
        }

        public DTTFilterPreprocessor()
        {

        }

    }
}

/*
 * Extends the DTTFilterPreprocessor pass with a location step. After the base rules run, a
 * LastDownloadLocationPKID filter holding a numeric location key is widened to that location plus
 * its direct children, joined with "~". The widened filter is a clone, so the caller's filter
 * object is not changed. The clone replaces the whole inner list it came from.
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
    public class DeviceFilterPreProccessor : DTTFilterPreprocessor
    {
        public override List<List<BaseDO>> PreProcessFilter(List<List<BaseDO>> filterList)
        {
            // Base rules run first, so operator and date filters are already rewritten before the
            // location check.
            List<List<BaseDO>> curfilter = base.PreProcessFilter(filterList);
            List<List<BaseDO>> resultList = new List<List<BaseDO>>();
            foreach (var lst in curfilter)
            {
                var aFilter = lst.FirstOrDefault();
                if (aFilter != null)
                {
                    var recordFilter = aFilter as FilterDO;
                    if (recordFilter.Name == "LastDownloadLocationPKID")
                    {
                        var filter = TransformDeviceLastDownloadLocationFilter(recordFilter);
                        // Any further elements of the original inner list are dropped, and only
                        // the transformed filter is kept.
                        List<BaseDO> tmpLst = new List<BaseDO>() { filter };
                        resultList.Add(tmpLst);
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
        /// A value whose first non-blank character is not a digit is returned unchanged as the
        /// original object, not the clone. Example: "12" for a location whose children are 30 and
        /// 31 becomes "12~30~31". Only one level of children is read, and a location that is not
        /// found keeps just "12".
        /// </summary>
        private FilterDO TransformDeviceLastDownloadLocationFilter(FilterDO inputFilter)
        {
            // based on location id to retrieve all the children ids
            FilterDO result = (FilterDO)inputFilter.Clone();
            // when user input number
            if (!string.IsNullOrEmpty(inputFilter.ItemValues))
            {
                char firstLetter = inputFilter.ItemValues.Trim().ToCharArray()[0];
                if (!char.IsNumber(firstLetter))
                {
                    return inputFilter;
                }
            }
            string newIDStr = inputFilter.ItemValues;
            DataAccessor _DataAccessor = new DataAccessor();

            long inputLocID = long.Parse(inputFilter.ItemValues);
            LocationDO loc = _DataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c=>c.ID == inputLocID).FirstOrDefault();
            if (loc != null && loc.LocationChildren != null && loc.LocationChildren.Count > 0)
            {
                foreach (LocationDO childLOC in loc.LocationChildren)
                {
                    newIDStr += "~" + childLOC.ID;
                }
            }
            result.ItemValues = newIDStr;
            _DataAccessor.Dispose();
            return result;
        }
    }
}

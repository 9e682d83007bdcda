/*
 * Converts analyte range sets between domain objects and UI DTOs. The domain side keeps a flat
 * list of limits, each tied to one analyte and tagged with a RangeType. The DTO holds one entry
 * per analyte, with separate normal, critical and measurable ranges. AnalyteRangeLimitDOstoDTO
 * groups the flat list into those entries, and AnalyteRangeLimitDTOtoDOs expands each entry back.
 * Both are keyed on the RangeType strings "Normal", "Critical" and "Measurable". The list methods
 * return an empty list, not null, when given null.
 */
using Cytebex.POC.Framework;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class AnalyteRangeSetConverter
    {
        /// <summary>
        /// A null input gives an empty list; otherwise each item goes through DO2DTO in order.
        /// </summary>
        public List<AnalyteRangeSetDTO> DOS2DTOS(List<AnalyteRangeDO> analyteRangeList)
        {
            List<AnalyteRangeSetDTO> rangeSetDtoList = new List<AnalyteRangeSetDTO>();

            if (analyteRangeList != null)
            {
                //Call DO2DTO method for each item in anlyterangelist.
                rangeSetDtoList.AddRange(analyteRangeList.Select(DO2DTO).ToList());
            }
            return rangeSetDtoList;
        }

        /// <summary>
        /// A null input gives an empty list; otherwise each item goes through DTO2DO in order.
        /// </summary>
        public List<AnalyteRangeDO> DTOs2DOs(List<AnalyteRangeSetDTO> analyteRangeList)
        {
            List<AnalyteRangeDO> rangeSetDtoList = new List<AnalyteRangeDO>();

            if (analyteRangeList != null)
            {
                //Call DTO2DO method for each item in analyteranges.
                rangeSetDtoList.AddRange(analyteRangeList.Select(DTO2DO).ToList());
            }
            return rangeSetDtoList;
        }

        /// <summary>
        /// With no device model, the model name falls back to an empty string, which DTO2DO reads
        /// as no model. AnalyteRanges is only assigned when the set has at least one limit.
        /// </summary>
        public AnalyteRangeSetDTO DO2DTO(AnalyteRangeDO range)
        {
            AnalyteRangeSetDTO dto = new AnalyteRangeSetDTO();

            dto.AnalyteRangeSetID = (int)range.ID;
            dto.Name = range.Name;
            dto.Description = range.Description;
            dto.DeviceModel = range.DeviceModel != null ? range.DeviceModel.Name : string.Empty;

            List<AnalyteRangeLimitDO> arList = range.AnalyteRangeLimits.ToList();
            if (arList.Count > 0)
            {
                dto.AnalyteRanges = AnalyteRangeLimitDOstoDTO(arList);
            }

            return dto;
        }

        /// <summary>
        /// Each analyte entry expands into up to three limits, and each limit gets a new UnitDO
        /// named after that entry's unit. The device model is only set when its name is not empty,
        /// which matches the empty-string fallback in DO2DTO.
        /// </summary>
        public AnalyteRangeDO DTO2DO(AnalyteRangeSetDTO dto)
        {
            AnalyteRangeDO analyteRange = new AnalyteRangeDO();
            analyteRange.Name = dto.Name;
            analyteRange.Description = dto.Description;
            analyteRange.ID = dto.AnalyteRangeSetID;
            if (!string.IsNullOrEmpty(dto.DeviceModel))
            {
                analyteRange.DeviceModel = new DeviceModelDO() { Name = dto.DeviceModel };
            }
            foreach (AnalyteRangeDTO analyte in dto.AnalyteRanges)
            {
                List<AnalyteRangeLimitDO> aRangeLimitlist = AnalyteRangeLimitDTOtoDOs(analyte);
                foreach (AnalyteRangeLimitDO aRangeLimit in aRangeLimitlist)
                {
                    aRangeLimit.Unit = new UnitDO() { Name = analyte.Unit };
                    analyteRange.AnalyteRangeLimits.Add(aRangeLimit);
                }
            }

            return analyteRange;
        }

        /// <summary>
        /// Groups limits by analyte name. Example: the limits (Glu, Normal, 70, 110), (Glu,
        /// Critical, 40, 400) and (Na, Normal, 135, 145) give two entries. Glu gets normal 70 to
        /// 110 and critical 40 to 400, and Na gets normal 135 to 145.
        /// </summary>
        private List<AnalyteRangeDTO> AnalyteRangeLimitDOstoDTO(List<AnalyteRangeLimitDO> limits)
        {
            Dictionary<string, AnalyteRangeDTO> dictionary = new Dictionary<string, AnalyteRangeDTO>();
            if (limits != null && limits.Count > 0)
            {
                foreach (AnalyteRangeLimitDO limit in limits)
                {
                    AnalyteRangeDTO analyteRange = null;

                    // The first limit seen for an analyte creates its entry and sets its unit;
                    // later limits for that analyte only fill in ranges.
                    if (!dictionary.ContainsKey(limit.Analyte.Name))
                    {
                        analyteRange = new AnalyteRangeDTO();
                        dictionary[limit.Analyte.Name] = analyteRange;
                        analyteRange.AnalyteName = limit.Analyte.Name;
                        if (limit.Unit != null)
                        {
                            analyteRange.Unit = limit.Unit.Name;
                        }
                    }
                    else
                    {
                        analyteRange = dictionary[limit.Analyte.Name];
                    }
                    // A repeated RangeType overwrites the earlier low and high values. Any
                    // RangeType other than the three known strings is skipped.
                    if (limit.RangeType == "Normal")
                    {
                        analyteRange.NormalRange.LowLimit = limit.Low;
                        analyteRange.NormalRange.UpLimit = limit.High;
                    }
                    else if (limit.RangeType == "Critical")
                    {
                        analyteRange.CriticalRange.LowLimit = limit.Low;
                        analyteRange.CriticalRange.UpLimit = limit.High;
                    }
                    else if (limit.RangeType == "Measurable")
                    {
                        analyteRange.MeasurableRange.LowLimit = limit.Low;
                        analyteRange.MeasurableRange.UpLimit = limit.High;
                    }
                }
            }

            return dictionary.Values.ToList();
        }

        /// <summary>
        /// Produces one limit for each range that is not null, in the order Normal, Critical,
        /// Measurable. All of them share one AnalyteDO whose name, report name and description are
        /// the analyte name.
        /// </summary>
        private List<AnalyteRangeLimitDO> AnalyteRangeLimitDTOtoDOs(AnalyteRangeDTO dto)
        {
            List<AnalyteRangeLimitDO> rangeLimitList = new List<AnalyteRangeLimitDO>();
            AnalyteDO analyteDO = new AnalyteDO() { Name = dto.AnalyteName, ReportName = dto.AnalyteName, Description = dto.AnalyteName };
            AnalyteRangeLimitDO limitDO = null;
            if (dto.NormalRange != null)
            {
                limitDO = new AnalyteRangeLimitDO();
                limitDO.Analyte = analyteDO;
                limitDO.Name = "Normal";
                limitDO.Description = limitDO.Name;
                // Name, Description and RangeType all get the same string, which is what the
                // grouping in AnalyteRangeLimitDOstoDTO matches on.
                limitDO.RangeType = limitDO.Name;
                limitDO.Low = dto.NormalRange.LowLimit;
                limitDO.High = dto.NormalRange.UpLimit;
                rangeLimitList.Add(limitDO);
            }
            if (dto.CriticalRange != null)
            {
                limitDO = new AnalyteRangeLimitDO();
                limitDO.Analyte = analyteDO;
                limitDO.Name = "Critical";
                limitDO.Description = limitDO.Name;
                limitDO.RangeType = limitDO.Name;
                limitDO.Low = dto.CriticalRange.LowLimit;
                limitDO.High = dto.CriticalRange.UpLimit;
                rangeLimitList.Add(limitDO);
            }
            if (dto.MeasurableRange != null)
            {
                limitDO = new AnalyteRangeLimitDO();
                limitDO.Analyte = analyteDO;
                limitDO.Name = "Measurable";
                limitDO.Description = limitDO.Name;
                limitDO.RangeType = limitDO.Name;
                limitDO.Low = dto.MeasurableRange.LowLimit;
                limitDO.High = dto.MeasurableRange.UpLimit;
                rangeLimitList.Add(limitDO);
            }

            return rangeLimitList;
        }
    }
}

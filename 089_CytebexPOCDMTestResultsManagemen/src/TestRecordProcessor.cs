/*
 * Turns stored test records and their analyte items into display DTOs for a results page. Each DTO
 * gets a name, unit, value, reference range, flag text, a range image path and flag HTML. The
 * public entry points take either entity records (TestRecordDO, whose flags and cartridge ordering
 * come from related entities) or flattened records (TestRecordDDO, QCTestRecordDDO, TestItemDDO).
 * Some entry points split items into ordered groups with a temperature-dependent heading before
 * handing each item to a converter. Whenever an item has a value, the converters call
 * _GetRangeImageInfo, which picks a line or green-dot image from the value's place in its range
 * and renders the flag. Convert2TestItems flattens grouped output again, and the class holds no
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Newtonsoft.Json;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.TestResultsManagement
{
    public class TestRecordProcessor
    {
        /// <summary>
        /// Converts an entity record's items into a flat list. Items whose reported value is the
        /// literal text "NULL" are dropped. An empty or null value keeps the item but leaves its
        /// value, range and images unset. Patient records (TestType name "PATIENT") and all others
        /// get the same range data but differ in how L and H flags are drawn; see
        /// _AnalyteRangeInfo.
        /// </summary>
        public List<TestItemDTO> ProcessTestRecord(TestRecordDO record)
        {
            var testItems = new List<TestItemDTO>();
            var items = record.TestItems;
            foreach (var item in items)
            {
                TestItemDTO dto = null;
                if (item.ReportedQualityValue != "NULL")
                {
                    dto = new TestItemDTO();
                    
                    if (item.Analyte != null)
                    {
                        dto.AnalyteName = string.IsNullOrEmpty(item.Analyte.Name) ? "-" : item.Analyte.Name;
                    }
                    
                    dto.AnalyteNickName = string.IsNullOrEmpty(item.DisplayName) ? "-" : item.DisplayName;

                    if (item.UnitLabel != null && !string.IsNullOrEmpty(item.UnitLabel))
                    {
                        dto.Unit = item.UnitLabel;
                    }

                    if (item.ReportedQualityValue != null && !string.IsNullOrEmpty(item.ReportedQualityValue))
                    {
                        // A missing TestRecord or TestType falls to the QC branch, so such items
                        // get the red L/H flag spans.
                        if (item.TestRecord != null && item.TestRecord.TestType != null && item.TestRecord.TestType.Name == "PATIENT")
                        {
                            _AnalyteRangeInfo(item, dto);
                        }
                        else
                        {
                            _QCAnalyteRangeInfo(item, dto); 
                        }
                    }
                }

                if (dto == null)
                    continue;

                // The order number prefers the analyte's position on this record's cartridge type,
                // then the analyte's general order, then 0. For example, an analyte ordered 3 on
                // the cartridge and 7 generally gets 3, and one with neither gets 0.
                var analytesInCartridge = item.Analyte.AnalyteByCartridgeTypes;
                var analyteByCartridge = analytesInCartridge.Where(c => c.CartridgeType.ID == record.CartridgeTypePKID).FirstOrDefault();

                if (analyteByCartridge != null && analyteByCartridge.AnalyteOrder != null)
                    dto.OrderNumber = analyteByCartridge.AnalyteOrder.Value;
                else
                    dto.OrderNumber = item.Analyte.AnalyteOrder == null ? 0 : item.Analyte.AnalyteOrder.Value;


                testItems.Add(dto);
            }

            // Sorting runs after every item is added, so the returned order follows
            // TestItemDTOComparator, not the order of record.TestItems.
            IComparer<TestItemDTO> sorter = new TestItemDTOComparator();
            testItems.Sort(sorter);

            return testItems;
        }

        /// <summary>
        /// Groups a flattened patient record's items by their (GroupDescription, GroupOrder) pair,
        /// ordered by GroupOrder, and gives each group a heading built from the record temperature.
        /// The result is an empty list when there are no items.
        /// </summary>
        public List<GroupedTestItemsDTO> GetGroupedTestItems(TestRecordDDO record)
        {
            List<GroupedTestItemsDTO> groups = new List<GroupedTestItemsDTO>();
            if (record.TestItems != null && record.TestItems.Count > 0)
            {
                // The temperature is localized once up front, before any heading formats it.
                if(!string.IsNullOrEmpty(record.Temperature))
                {
                    record.Temperature = NumberUtil.LocalizeDecimalPoint(record.Temperature);
                }
                
                // Distinct works here because anonymous types compare by their members, so items
                // sharing a description and an order yield one group.
                var analyteGroups = record.TestItems.
                                    Select(testItem => new { testItem.GroupDescription, testItem.GroupOrder })
                                    .Distinct().OrderBy(c => c.GroupOrder);
                // Headings are enabled for every group as soon as any group has a description.
                // Groups without a description then get a null GroupName while ShowGroupName is
                // still true for them.
                var showGroupName = false;
                foreach (var group in analyteGroups)
                {
                    if (!string.IsNullOrEmpty(group.GroupDescription))
                    {
                          showGroupName = true;
                          break;
                    }
                }
                
                foreach (var group in analyteGroups)
                {
                    string groupName = group.GroupDescription;
                    if(!string.IsNullOrEmpty(groupName))
                    {
                        groupName = LabelMgr.GetRuntimeLabel(group.GroupDescription);
                        // The comparison ignores case, so "calculatedatpt" matches too. This
                        // group's heading is CalculatedGroupLabel formatted with the temperature,
                        // while every other described group gets the measured label with a unit.
                        if (group.GroupDescription.ToUpper().Equals("CalculatedAtPT".ToUpper()))
                        {
                            var calculatedGroupLabel = iStatConstants.CalculatedGroupLabel;
                            groupName = string.Format(calculatedGroupLabel, record.Temperature);
                        }
                        else if (record.DeviceModelName == "i-STAT500")
                        {
                            // Only i-STAT500 records can get the Fahrenheit unit, and only when
                            // the temperature text contains F in either case, e.g. "98.6 F". Other
                            // models and an empty temperature get Celsius.
                            if (!string.IsNullOrEmpty(record.Temperature))
                            {
                                if (record.Temperature.ToUpper().Contains("F"))
                                {
                                    groupName = iStatConstants.MeasuredLabel + ", " + iStatConstants.Fahrenheit;
                                }
                                else
                                {
                                    groupName = iStatConstants.MeasuredLabel + ", " + iStatConstants.Celsius;
                                }
                            }
                            else
                            {
                              groupName = iStatConstants.MeasuredLabel + ", " + iStatConstants.Celsius;
                            }
                        }
                        else
                        {
                            groupName = iStatConstants.MeasuredLabel + ", " + iStatConstants.Celsius;
                        }
                        // Formats the chosen heading with the temperature once more, so a {0}
                        // placeholder in the measured label receives it. This also applies to the
                        // calculated heading already formatted above.
                        groupName = string.Format(groupName, record.Temperature);
                    }                    
                    
                    GroupedTestItemsDTO dto = new GroupedTestItemsDTO
                    {
                        GroupName = groupName,
                        ShowGroupName = showGroupName
                    };
                    // Items are matched to a group by GroupOrder alone and sorted by AnalyteOrder.
                    // The converter does not re-sort, so this order is final.
                    var testItems = record.TestItems.Where(c => c.GroupOrder == group.GroupOrder).OrderBy(c => c.AnalyteOrder).ToList();
                    if (testItems != null && testItems.Count() > 0)
                    {
                        bool showRedline = false; // the strip Tests need show redlines to indicate flag. the Yelllow line doesn't need.
                        if (record.DeviceModelName == "i-STAT300" || record.DeviceModelName == "i-STAT500" || record.DeviceModelName == "piccolo xpress")
                        {
                            showRedline = true;
                        }
                        // Both the record temperature and TemperatureUnit are passed on, and the
                        // temperature is what replaces "patient temp." in item labels.
                        dto.TestItems = _Convert2TestItemDTOs(showRedline, record.CartridgeTypePKID, record.SuperSetTestRecord.TestTypeName, testItems, record.DeviceModelName, record.Temperature, record.TemperatureUnit);
                    }
                    groups.Add(dto);
                }
            }
            return groups;
        }

        /// <summary>
        /// QC counterpart of the overload above. Every group gets a null heading, ShowGroupName
        /// false and red L/H flag spans. No temperature reaches the converter, so "(patient temp.)"
        /// is simply removed from labels.
        /// </summary>
        public List<GroupedTestItemsDTO> GetGroupedTestItems(QCTestRecordDDO record)
        {
            List<GroupedTestItemsDTO> groups = new List<GroupedTestItemsDTO>();
            if (record.TestItems != null && record.TestItems.Count > 0)
            {
                var analyteGroups = record.TestItems.
                                    Select(testItem => new {testItem.GroupName,testItem.GroupOrder })
                                    .Distinct().OrderBy(c => c.GroupOrder);                    
                var showGroupName = false;

                foreach (var group in analyteGroups)
                {
                    string groupName = null;
                    string groupName2 = null;
                    string groupName3 = null;
                    GroupedTestItemsDTO dto = new GroupedTestItemsDTO
                    {
                        GroupName = groupName3,
                        ShowGroupName = showGroupName
                    };
                    // Same selection as the patient overload: items are taken by GroupOrder and
                    // ordered by AnalyteOrder.
                    var testItems = record.TestItems.Where(c => c.GroupOrder == group.GroupOrder).OrderBy(c => c.AnalyteOrder);
                    if (testItems != null && testItems.Count() > 0)
                    {
                        bool showRedline = true;
                        dto.TestItems = _Convert2TestItemDTOs(showRedline, record.CartridgeTypePKID, record.SuperSetTestRecord.TestTypeName, testItems.ToList(), record.DeviceModelName, groupName, groupName2);
                    }
                    groups.Add(dto);
                }
            }
            return groups;
        }

        /// <summary>
        /// Builds groups for an entity record from the database's analyte-to-cartridge mappings
        /// rather than from item fields. The record needs items, a cartridge type and a test type;
        /// otherwise the result is empty.
        /// </summary>
        public List<GroupedTestItemsDTO> GetGroupedTestItems(TestRecordDO record)
        {
            List<GroupedTestItemsDTO> groups = new List<GroupedTestItemsDTO>();
            if (record.TestItems != null && record.TestItems.Count > 0 && record.CartridgeType != null && record.TestType != null)
            {
                // Load the analytes by the cartridge type. 
                using (var dataAccessor = new DataAccessor())
                {
                    // OverwriteChanges makes the Entity Framework query refresh already-tracked
                    // mapping entities with database values. The query stays lazy, so the Count,
                    // Distinct and join below each query the database. All of them must finish
                    // before the accessor is disposed, which is why testItems is materialized with
                    // ToList inside the block.
                    IQueryable<AnalyteByCartridgeTypeDO> analytes = dataAccessor.LoadQuery<AnalyteByCartridgeTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).
                                                                                    Where(c => c.CartridgeType.ID == record.CartridgeTypePKID);

                    if (analytes != null && analytes.Count() > 0)
                    {
                        // Groups come only from this cartridge type's mappings, so a group with no
                        // mapped analyte never appears.
                        var analyteGroups = analytes.Select(c => c.AnalyteGroup).Distinct();
                        var showGroupName = false;

                        if (analyteGroups != null && analyteGroups.Count() > 0)
                        {
                            // showGroupName becomes true if any group's description is non-null;
                            // an empty description still counts.
                            var firstOne = analyteGroups.Where(c => c.Description != null).FirstOrDefault();
                            if (firstOne != null)
                            {
                                showGroupName = true;
                            }
                        }
                        
                        foreach (var analyteGroup in analyteGroups)
                        {
                            string groupName = null;
                            string temperature = null;
                            string temperatureUnit = null;
                            // A described group gets its label formatted with a temperature and a
                            // unit. "MeasuredAt37" uses 37 and any other description uses 38, each
                            // with the HTML character-reference unit. Undescribed groups pass null
                            // temperature and unit, so their PT analytes get no suffix.
                            if (analyteGroup.Description != null)
                            {
                                groupName = LabelMgr.GetRuntimeLabel(analyteGroup.Description);
                                temperature = "37";
                                temperatureUnit = "&#8451;";
                                if (analyteGroup.Description != "MeasuredAt37")
                                {
                                    temperature = "38";
                                }
                                groupName = string.Format(groupName, temperature, temperatureUnit);
                            }

                            GroupedTestItemsDTO dto = new GroupedTestItemsDTO
                            {
                                GroupName = groupName,
                                ShowGroupName = showGroupName
                            };

                            // The join keeps only record items whose analyte is mapped into this
                            // group, so items of analytes mapped nowhere appear in no group. The
                            // converter sorts its output, so this OrderBy does not set the final
                            // order.
                            var newAnalytes = analytes.Where(c => c.AnalyteGroup.ID == analyteGroup.ID).OrderBy(c => c.AnalyteOrder);
                            var testItems =
                                from item in record.TestItems
                                join analyte in newAnalytes
                                    on item.Analyte.ID equals analyte.Analyte.ID
                                select item;

                            if (testItems != null && testItems.Count() > 0)
                            {
                                dto.TestItems = _Convert2TestItemDTOs(record.CartridgeTypePKID, testItems.ToList(), temperature, temperatureUnit);
                            }
                            groups.Add(dto);
                        }
                    }
                }

            }
            return groups;
        }

        /// <summary>
        /// Converts flattened items directly, without grouping. The reference range is built from
        /// RefLow and RefHigh before _GetRangeImageInfo may replace a missing limit with "-". So a
        /// record with only a high limit of 5.0 shows " - 5.0" here.
        /// </summary>
        public List<TestItemDTO> ProcessTestItems(bool showRedline, List<TestItemDDO> testItems)
        {
            List<TestItemDTO> dtos = new List<TestItemDTO>();
            foreach (var item in testItems)
            {
                TestItemDTO dto = null;
                if (item.ReportedQualityValue != "NULL")
                {
                    dto = new TestItemDTO();
                    
                    // AnalyteName and AnalyteNickName both come from DisplayName. AnalyteName
                    // stays null when DisplayName is null, while the nickname becomes "-".
                    if (item.DisplayName != null)
                    {
                      dto.AnalyteName = string.IsNullOrEmpty(item.DisplayName) ? "-" : item.DisplayName;
                    }

                    dto.AnalyteNickName = string.IsNullOrEmpty(item.DisplayName) ? "-" : item.DisplayName;

                    if (item.UnitLabel != null && !string.IsNullOrEmpty(item.UnitLabel))
                    {
                        dto.Unit = item.UnitLabel;
                    }

                    if (item.ReportedQualityValue != null && !string.IsNullOrEmpty(item.ReportedQualityValue))
                    {
                        dto.Value = item.ReportedQualityValue;
                        dto.RangeLowLimit = item.RefLow;
                        dto.RangeHighLimit = item.RefHigh;
                        // FlagAbbr is set before the range call, so a flagged numeric value with
                        // limits gets the red line image.
                        dto.FlagAbbr = item.FlagName;
                        dto.ReferenceRange = item.RefLow + " - " + item.RefHigh;

                        _GetRangeImageInfo(dto, showRedline);
                    }

                    // FlagName is copied again outside the value check, so items with an empty
                    // value still carry their flag.
                    dto.FlagAbbr = item.FlagName;
                    dto.OrderNumber = item.AnalyteOrder;
                }

                if (dto == null)
                    continue;

                dtos.Add(dto);
            }

            IComparer<TestItemDTO> sorter = new TestItemDTOComparator();
            dtos.Sort(sorter);

            return dtos;
        }

        /// <summary>
        /// Flattens grouped DTOs into one list in group order. Null entries, which the
        /// flattened-item converter adds for "NULL" values, are skipped. The three IntQC statuses
        /// are rewritten in place on the grouped DTOs: the not-available code becomes "-" and any
        /// other code becomes its runtime label. A new TestItemDTO is then built from each
        /// rewritten item.
        /// </summary>
        public List<TestItemDTO> Convert2TestItems(List<GroupedTestItemsDTO> GroupedTestItems)
        {
            List<TestItemDTO> testItems = new List<TestItemDTO>();
            if (GroupedTestItems != null)
            {
                foreach (var group in GroupedTestItems)
                {
                    foreach (var item in group.TestItems)
                    {
                        if (item == null)
                            continue;
                        item.IntQCL1Status = (item.IntQCL1Status == ValidationCode.IQCCODENOTAVAILABLE.ToString()) ? "-" : LabelMgr.GetRuntimeLabel(item.IntQCL1Status);
                        item.IntQCL2Status = (item.IntQCL2Status == ValidationCode.IQCCODENOTAVAILABLE.ToString()) ? "-" : LabelMgr.GetRuntimeLabel(item.IntQCL2Status);
                        item.IntQCL3Status = (item.IntQCL3Status == ValidationCode.IQCCODENOTAVAILABLE.ToString()) ? "-" : LabelMgr.GetRuntimeLabel(item.IntQCL3Status);
                        testItems.Add(new TestItemDTO(item));
                    }
                }
            }
            return testItems;
        }

        /// <summary>
        /// Entity version of the item converter, used by the database-driven grouping. It drops
        /// "NULL" items, reads flags and ordering from related entities, and sorts its result with
        /// TestItemDTOComparator.
        /// </summary>
        private List<TestItemDTO> _Convert2TestItemDTOs(long? cartridgeTypePKID, List<TestItemDO> testItems, string temperature = null, string temperatureUnit = null)
        {
            var dtos = new List<TestItemDTO>();
            foreach (var item in testItems)
            {
                TestItemDTO dto = null;
                if (item.ReportedQualityValue != "NULL")
                {
                    dto = new TestItemDTO();
                    // DisplayName is only the fallback nickname; an attached Analyte replaces it
                    // with its own NickName, or "-" when that is empty.
                    dto.AnalyteNickName = string.IsNullOrEmpty(item.DisplayName) ? "-" : item.DisplayName;
                    if (item.Analyte != null)
                    {
                        dto.AnalyteName = string.IsNullOrEmpty(item.Analyte.Name) ? "-" : item.Analyte.Name;
                        dto.AnalyteNickName = string.IsNullOrEmpty(item.Analyte.NickName) ? "-" : item.Analyte.NickName;
                        // Temperature-corrected analytes get the group temperature and unit
                        // appended, e.g. " (37 &#8451;)", but only when both are given.
                        if (dto.AnalyteName == "PHPT" || dto.AnalyteName == "PCO2PT" || dto.AnalyteName == "PO2PT")
                        {
                            if(!string.IsNullOrEmpty(temperature) && !string.IsNullOrEmpty(temperatureUnit))
                            {
                                dto.AnalyteNickName = dto.AnalyteNickName + " (" + temperature + " " + temperatureUnit + ")";
                            }
                        }
                    }
                    
                    if (item.UnitLabel != null && !string.IsNullOrEmpty(item.UnitLabel))
                    {
                        dto.Unit = item.UnitLabel;
                    }

                    if (item.ReportedQualityValue != null && !string.IsNullOrEmpty(item.ReportedQualityValue))
                    {
                        dto.Value = item.ReportedQualityValue;
                        if (item.TestRecord != null && item.TestRecord.TestType != null && item.TestRecord.TestType.Name == "PATIENT")
                        {
                            _AnalyteRangeInfo(item, dto);
                        }
                        else
                        {
                            _QCAnalyteRangeInfo(item, dto);
                        }
                    }

                    // The most severe flag by SeverityNumber is applied again after the range
                    // call. Images and flag HTML were already computed from that same flag, so
                    // this only resets FlagAbbr.
                    if (item.TestItemFlags != null && item.TestItemFlags.Count > 0)
                    {
                        var flag = item.TestItemFlags.Select(c => c.Flag).OrderByDescending(c => c.SeverityNumber).FirstOrDefault();
                        if (flag != null)
                        {
                            dto.FlagAbbr = flag.DisplayText;
                        }
                    }
                }

                if (dto == null)
                    continue;

                // Same ordering rule as in ProcessTestRecord: cartridge-specific order, then the
                // analyte's order, then 0.
                var analytesInCartridge = item.Analyte.AnalyteByCartridgeTypes;
                var analyteByCartridge = analytesInCartridge.Where(c => c.CartridgeType.ID == cartridgeTypePKID).FirstOrDefault();

                if (analyteByCartridge != null && analyteByCartridge.AnalyteOrder != null)
                    dto.OrderNumber = analyteByCartridge.AnalyteOrder.Value;
                else
                    dto.OrderNumber = item.Analyte.AnalyteOrder == null ? 0 : item.Analyte.AnalyteOrder.Value;


                dtos.Add(dto);
            }

            IComparer<TestItemDTO> sorter = new TestItemDTOComparator();
            dtos.Sort(sorter);

            return dtos;
        }
        

        #region private ...

        /// <summary>
        /// Replaces the placeholder "patient temp." in a label with the given temperature text, so
        /// "pH (patient temp.)" with "37.0" becomes "pH (37.0)". Without a temperature the whole
        /// "(patient temp.)" is removed, leaving "pH " with its trailing space. A label holding the
        /// placeholder without parentheses then stays unchanged, and null or empty labels are
        /// returned as given.
        /// </summary>
        private string _AnalyteDisplayLabel(string analyteLabel, string temperatureInfo)
        {
            var displayLabel = analyteLabel;
            if (!string.IsNullOrEmpty(analyteLabel))
            {
                var oldTemperatureSetting = "patient temp.";
                if (analyteLabel.Contains(oldTemperatureSetting))
                {
                    if (!string.IsNullOrEmpty(temperatureInfo))
                    {
                        displayLabel = analyteLabel.Replace(oldTemperatureSetting, temperatureInfo);
                    }
                    else
                    {
                      displayLabel = analyteLabel.Replace("(patient temp.)", "");;
                    }
                }
            }
            return displayLabel;
        }

        /// <summary>
        /// Item converter for flattened items. It keeps a null entry for every "NULL" item, which
        /// Convert2TestItems later skips. It does not sort, so the output keeps the input order
        /// that callers set by AnalyteOrder.
        /// </summary>
        private List<TestItemDTO> _Convert2TestItemDTOs(bool showRedline, long? cartridgeTypePKID, string testType, List<TestItemDDO> testItems, string deviceModelName, string temperature = null, string temperatureUnit = null)
        {
            var dtos = new List<TestItemDTO>();
            foreach (var item in testItems)
            {
                TestItemDTO dto = null;
                if (item.ReportedQualityValue != "NULL")
                {
                    dto = new TestItemDTO();
                    dto.AnalyteNickName = _AnalyteDisplayLabel(item.DisplayName, temperature); 
                    dto.AnalyteName = item.AnalyteName;
                    dto.CriticalTest = item.CriticalTest;
                    // Missing internal QC statuses default to the not-available code, which
                    // Convert2TestItems later turns into "-".
                    dto.IntQCL1Status = !string.IsNullOrEmpty(item.IntQCL1Status) ? item.IntQCL1Status : ValidationCode.IQCCODENOTAVAILABLE.ToString();
                    dto.IntQCL2Status = !string.IsNullOrEmpty(item.IntQCL2Status) ? item.IntQCL2Status : ValidationCode.IQCCODENOTAVAILABLE.ToString();
                    dto.IntQCL3Status = !string.IsNullOrEmpty(item.IntQCL3Status) ? item.IntQCL3Status : ValidationCode.IQCCODENOTAVAILABLE.ToString();

                    if (item.UnitLabel != null && !string.IsNullOrEmpty(item.UnitLabel))
                    {
                        dto.Unit = item.UnitLabel;
                    }

                    if (item.ReportedQualityValue != null && !string.IsNullOrEmpty(item.ReportedQualityValue))
                    {
                        dto.Value = item.ReportedQualityValue;
                        dto.RangeLowLimit = item.RefLow;
                        dto.RangeHighLimit = item.RefHigh;
                        dto.FlagAbbr = item.FlagName;
                        _GetRangeImageInfo(dto, showRedline);
                        // Built after the range call, so for a numeric value a missing limit
                        // appears as "-". For example, only a high limit of 5.0 gives "- — 5.0".
                        dto.ReferenceRange = dto.RangeLowLimit + " — " + dto.RangeHighLimit;
                    }

                    // Reapplied only when non-empty, so an item with no value still shows its
                    // flag, and an empty FlagName keeps whatever was set above.
                    if (!string.IsNullOrEmpty(item.FlagName))
                    {
                        dto.FlagAbbr = item.FlagName;
                    }
                }

                dtos.Add(dto);
            }

            return dtos;
        }

        /// <summary>
        /// Patient variant: copies the limits and value and takes the most severe flag's
        /// DisplayText, or empty when there is none. It then passes false, so L and H flags use the
        /// plain span classes.
        /// </summary>
        private void _AnalyteRangeInfo(TestItemDO item, TestItemDTO dto)
        {
            bool isQC = false;
            dto.RangeLowLimit = item.RefLow;
            dto.RangeHighLimit = item.RefHigh;
            dto.Value = item.ReportedQualityValue;
            dto.FlagAbbr = "";

            if (item.TestItemFlags != null && item.TestItemFlags.Count > 0)
            {
                var flag = item.TestItemFlags.Select(c => c.Flag).OrderByDescending(c => c.SeverityNumber).FirstOrDefault();
                if (flag != null)
                {
                    dto.FlagAbbr = flag.DisplayText;
                }
            }

            _GetRangeImageInfo(dto, isQC);
        }

        /// <summary>
        /// QC variant, identical except that it passes true, so L and H flags render with the red
        /// span classes.
        /// </summary>
        private void _QCAnalyteRangeInfo(TestItemDO item, TestItemDTO dto)
        {
            bool isQC = true;
            dto.RangeLowLimit = item.RefLow;
            dto.RangeHighLimit = item.RefHigh;
            dto.Value = item.ReportedQualityValue;
            dto.FlagAbbr = "";

            if (item.TestItemFlags != null && item.TestItemFlags.Count > 0)
            {
                var flag = item.TestItemFlags.Select(c => c.Flag).OrderByDescending(c => c.SeverityNumber).FirstOrDefault();
                if (flag != null)
                {
                    dto.FlagAbbr = flag.DisplayText;
                }
            }

            _GetRangeImageInfo(dto, isQC);
        }

        /// <summary>
        /// CL and CH always render as a red box. L and H use the red class only when showRed is
        /// set, any other flag text is returned as given, and no flag gives an empty string.
        /// </summary>
        private string _GetFlagHtml(TestItemDTO dto, string flagName, bool showRed)
        {
            string result = "";
            if (!string.IsNullOrEmpty(flagName))
            {
                if (flagName == "CL")
                {
                    result = "<div class=\"redbox\"><span class=\"cl\">CL</span></div>";
                }
                else if (flagName == "CH")
                {
                    result = "<div class=\"redbox\"><span class=\"ch\">CH</span></div>";
                }
                else if (flagName == "L")
                {
                    if (showRed)
                    {
                        result = "<span class=\"lowred\">L</span>";
                    }
                    else
                    {
                        result = "<span class=\"low\">L</span>";
                    }
                }
                else if (flagName == "H")
                {
                    if (showRed)
                    {
                        result = "<span class=\"highred\">H</span>";
                    }
                    else
                    {
                        result = "<span class=\"high\">H</span>";
                    }
                }
                else
                {
                    result = flagName;
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the range image and ShowRedline from the value and limits, then renders FlagHtml.
        /// There are three cases: a numeric value with both limits, a numeric value with one limit,
        /// and everything else (a non-numeric value or no limits). The redline argument picks the
        /// L/H span style only in the first two cases.
        /// </summary>
        private void _GetRangeImageInfo(TestItemDTO dto, bool redline)
        {
            double value = 0;
            bool isValueNumber = false;
            if (!string.IsNullOrEmpty(dto.Value))
            {
                // Double.TryParse with no culture argument uses the current culture, so whether
                // "7,40" or "7.40" parses depends on the locale.
                isValueNumber = Double.TryParse(dto.Value, out value);
            }
            if (isValueNumber && !string.IsNullOrEmpty(dto.RangeLowLimit) && !string.IsNullOrEmpty(dto.RangeHighLimit))
            {
                // Limits such as ">0.5" or "<10" lose their sign before parsing, and a limit that
                // still fails to parse counts as 0.
                string low = dto.RangeLowLimit.Replace(">", String.Empty);
                string high = dto.RangeHighLimit.Replace("<", String.Empty);
                double lowValue = 0;
                Double.TryParse(low, out lowValue);
                double highValue = 0;
                Double.TryParse(high, out highValue);

                // The black line is the default, and a flag turns it red.
                dto.ShowRedline = false;
                dto.RangeImage = _GetLineImage(dto.ShowRedline);
                if (!string.IsNullOrEmpty(dto.FlagAbbr))
                {
                    dto.ShowRedline = true;
                    dto.RangeImage = _GetLineImage(dto.ShowRedline);
                }
                else if ((value >= lowValue) && (value <= highValue) && (lowValue != highValue))
                {
                    // An unflagged value inside a range whose limits differ gets a green dot. For
                    // example, value 7.40 with limits 7.35 and 7.45 gives (7.40 − 7.35) / 0.10 =
                    // 0.5, which is green3. Equal limits would divide by zero, so they keep the
                    // black line, as do unflagged values outside the range.
                    dto.ShowRedline = false;
                    double percentVal = (value - lowValue) / (highValue - lowValue);
                    dto.RangeImage = _GetGreenDotImage(percentVal);
                }
                dto.FlagHtml = _GetFlagHtml(dto, dto.FlagAbbr, redline);
            }
            else if (isValueNumber && !(string.IsNullOrEmpty(dto.RangeLowLimit) && string.IsNullOrEmpty(dto.RangeHighLimit)))
            {
                // Exactly one limit is present here. A flag gives the red line and fills each
                // missing limit with "-". Without a flag the missing side becomes "-" and a fixed
                // green dot marks the open end: green2 when the low limit is missing, green4 when
                // the high limit is missing.
                if (!string.IsNullOrEmpty(dto.FlagAbbr))
                {
                    dto.ShowRedline = true;
                    dto.RangeImage = _GetLineImage(dto.ShowRedline);
                    if (string.IsNullOrEmpty(dto.RangeLowLimit))
                    {
                        dto.RangeLowLimit = "-";
                    }
                    if (string.IsNullOrEmpty(dto.RangeHighLimit))
                    {
                        dto.RangeHighLimit = "-";
                    }
                }
                else if (string.IsNullOrEmpty(dto.RangeLowLimit))
                {
                    dto.RangeLowLimit = "-";
                    dto.ShowRedline = false;
                    dto.RangeImage = "images/alertImages/green2.png";
                }
                else if (string.IsNullOrEmpty(dto.RangeHighLimit))
                {
                    dto.RangeHighLimit = "-";
                    dto.ShowRedline = false;
                    dto.RangeImage = "images/alertImages/green4.png";
                }
                dto.FlagHtml = _GetFlagHtml(dto, dto.FlagAbbr, redline);
            }
            else
            {
                // Covers a non-numeric value, or a numeric value with no limits. A line image
                // appears only when both limits exist, i.e. for a non-numeric value such as
                // ">100", and it is red when flagged.
                dto.RangeImage = "";
                if (!string.IsNullOrEmpty(dto.FlagAbbr))
                {
                    dto.ShowRedline = true;
                }
                else
                {
                    dto.ShowRedline = false;
                }
                if (!string.IsNullOrEmpty(dto.RangeLowLimit) && !string.IsNullOrEmpty(dto.RangeHighLimit))
                {
                    dto.RangeImage = _GetLineImage(dto.ShowRedline);
                }

                // Here the flag style follows the flag's own presence instead of the caller's
                // redline argument.
                dto.FlagHtml = _GetFlagHtml(dto, dto.FlagAbbr, dto.ShowRedline);
            }
        }

        /// <summary>
        /// Shared by every line case: red when isRed is true, black otherwise.
        /// </summary>
        private string _GetLineImage(bool isRed)
        {
            string result = "";
            if (isRed)
            {
                result = "images/alertImages/red.png";
            }
            else
            {
                result = "images/alertImages/black-line.png";
            }
            return result;
        }

        /// <summary>
        /// Maps a fraction of the range to five bands each 0.2 wide. Below 0.2 is green1, 0.2 up to
        /// 0.4 is green2, and so on, with 0.8 and above as green5. For example, 0.0 gives green1
        /// and 1.0 gives green5.
        /// </summary>
        private string _GetGreenDotImage(double percentValue)
        {
            string result = "";
            if (percentValue < 0.2)
            {
                result = "images/alertImages/green1.png";
            }
            else if (percentValue < 0.4)
            {
                result = "images/alertImages/green2.png";
            }
            else if (percentValue < 0.6)
            {
                result = "images/alertImages/green3.png";
            }
            else if (percentValue < 0.8)
            {
                result = "images/alertImages/green4.png";
            }
            else
            {
                result = "images/alertImages/green5.png";
            }
            return result;
        }

        #endregion
    }
}

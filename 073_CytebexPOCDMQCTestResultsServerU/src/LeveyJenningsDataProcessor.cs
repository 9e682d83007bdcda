/*
 * Builds the data for a Levey-Jennings QC chart. Request parameters become a filter configuration,
 * and the QC records that match it are fetched and sorted by test time. The records then become
 * chart points, with control lines at one, two and three standard deviations around a centre.
 * GetLeveyJenningsDTO is the entry point: it calls _GetLJFilter to fill the configuration's
 * CombFilters and optional TestTime range, then _GetLJDataSeriesDTOList reads those filters back
 * by name to build the search and the series. Depending on the Mode parameter, the centre and
 * spread come either from the cartridge lot's limits for the chosen QC level or from the fetched
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;



namespace Cytebex.POC.DM.QCTestResultsServerUIService
{
    /// <summary>
    /// Holds no state: its members are static, and each call creates its own DataAccessor and
    /// result objects.
    /// </summary>
    public class LeveyJenningsDataProcessor
    {
        public const int MISSING_CONTROLLOT = -1;
        public const int EXCEEDS_DATALIMIT = -2;
        public const int MAX_NUMBERPOINTS = 600;

        /// <summary>
        /// Gets the Levey-Jennings data of the QC test records
        /// </summary>
        /// <param name="request">Parameters - UserID, Mode, DeviceModelPKID, DevicePKID, QCLevel, CartridgeLotPKID, ControlLot, AnalytePKID, LocationPKID, StartDate, EndDate</param>
        public static LeveyJenningsDTO GetLeveyJenningsDTO(RequestDO request = null)
        {
            // The helper writes its single series into dto.LJDataSeriesList, so dto must exist
            // before the call.
            LeveyJenningsDTO dto = new LeveyJenningsDTO();
            LeveyJenningsFilterConfigDO config = _GetLJFilter(request);
            // UserID and Mode are read without a null check, so both parameters must be in the
            // request. UserID becomes the search's login name, and Mode chooses between vendor
            // limits and computed statistics.
            string userID = request.Parameters.Where(c => (c.Name == "UserID")).FirstOrDefault().Value;
            string Mode = request.Parameters.Where(c => (c.Name == "Mode")).FirstOrDefault().Value;
            
            _GetLJDataSeriesDTOList(dto,null, config, userID, Mode);

            return dto;
        }

        /// <summary>
        /// Copies request parameter values into the configuration's CombFilters by matching each
        /// filter's Name. Also builds an optional TestTime range from StartDate and EndDate.
        /// </summary>
        private static LeveyJenningsFilterConfigDO _GetLJFilter(RequestDO request)
        {
            LeveyJenningsFilterConfigDO filter = new LeveyJenningsFilterConfigDO();
            CommandParameterDO cmdModelID = request.Parameters.Where(c => (c.Name == "DeviceModelPKID")).FirstOrDefault();
            CommandParameterDO cmdMachine = request.Parameters.Where(c => (c.Name == "DevicePKID")).FirstOrDefault();
            CommandParameterDO cmdLevel = request.Parameters.Where(c => (c.Name == "QCLevel")).FirstOrDefault();

            CommandParameterDO cmdControlLot = request.Parameters.Where(c => (c.Name == "CartridgeLotPKID")).FirstOrDefault();
            // The filter named LotNum is fed from the ControlLot parameter. The CartridgeLotPKID
            // filter is fed from the parameter of that name, held in cmdControlLot.
            CommandParameterDO cmdLotNum = request.Parameters.Where(c => (c.Name == "ControlLot")).FirstOrDefault();
            CommandParameterDO cmdAnalyte = request.Parameters.Where(c => (c.Name == "AnalytePKID")).FirstOrDefault();
            CommandParameterDO cmdLocation = request.Parameters.Where(c => (c.Name == "LocationPKID")).FirstOrDefault();

            foreach (var filterDO in filter.CombFilters)
            {
                switch (filterDO.Name)
                {
                    // LotNum, DeviceModelPKID, DevicePKID and QCLevel values are read without a
                    // null check, so those parameters must be present whenever the configuration
                    // contains those filters. The last three cases tolerate an absent parameter
                    // and leave ItemValues untouched.
                    case "LotNum":
                        filterDO.ItemValues = cmdLotNum.Value;
                        break;
                    case "DeviceModelPKID":
                        filterDO.ItemValues = cmdModelID.Value;
                        break;
                    case "DevicePKID":
                        filterDO.ItemValues = cmdMachine.Value;
                        break;
                    case "QCLevel":
                        filterDO.ItemValues = cmdLevel.Value;
                        break;
                    case "CartridgeLotPKID":
                        if (cmdControlLot == null)
                            break;
                        filterDO.ItemValues = cmdControlLot.Value;
                        break;
                    case "AnalytePKID":
                        if (cmdAnalyte == null)
                            break;
                        filterDO.ItemValues = cmdAnalyte.Value;
                        break;
                    case "LocationPKID":
                        if (cmdLocation == null)
                            break;
                        filterDO.ItemValues = cmdLocation.Value;
                        break;
                    default:
                        break;                      
                }
            }

            //testTime filter
            CommandParameterDO cmdStartTime = request.Parameters.Where(c => (c.Name == "StartDate")).FirstOrDefault();
            CommandParameterDO cmdEndTime = request.Parameters.Where(c => (c.Name == "EndDate")).FirstOrDefault();
            DateRangeFilterDO timeFilter = null;

            // The range is created by whichever bound is present first. A request with only
            // StartDate or only EndDate yields a range with one bound set, and a request with
            // neither leaves DateRangeFilter unset.
            if (cmdStartTime != null)
            {
                if (timeFilter == null)
                {
                    timeFilter = new DateRangeFilterDO();
                    timeFilter.DataType = FilterDataType.DateTimeType;
                    timeFilter.Name = "TestTime";
                }

                string strStartDate = cmdStartTime.Value;
                // Both bounds are converted with the same 00:00 time string.
                timeFilter.StartDate = DateUtilities.ConvertToDateTime(strStartDate, "00:00");
            }
            if (cmdEndTime != null)
            {
                if (timeFilter == null)
                {
                    timeFilter = new DateRangeFilterDO();
                    timeFilter.DataType = FilterDataType.DateTimeType;
                    timeFilter.Name = "TestTime";
                }

                string strEndDate = cmdEndTime.Value;
                timeFilter.EndDate = DateUtilities.ConvertToDateTime(strEndDate, "00:00");
            }

            if (timeFilter != null)
            {
                filter.DateRangeFilter = timeFilter;
            }

            return filter;
        }

        /// <summary>
        /// Turns the configuration into a search, runs it for the given user and stores one
        /// LeveyJenningsDataSeriesDTO in dto. Nothing happens when dto or config is null.
        /// </summary>
        static void _GetLJDataSeriesDTOList(LeveyJenningsDTO dto, CartridgeTypeDO cartridgeType, 
            LeveyJenningsFilterConfigDO config,
            string userid, string Mode)
        {
            string unit = string.Empty;
            string qcLevel = string.Empty;
            long cartridgeLotID = 0;

            if (dto != null && config != null)
            {
                DataAccessor da = new DataAccessor();

                FilterDO lotNumFilter = null;
                FilterDO modelFilter = null;
                FilterDO deviceFilter = null;
                FilterDO levelFilter = null;
                FilterDO cartridgeLotFilter = null;
                FilterDO analyteFilter = null;
                FilterDO locationFilter = null;

                // Picks each known filter out of CombFilters by name for the search and the series
                // labels below. A later duplicate name replaces an earlier one.
                foreach (var filterDO in config.CombFilters)
                {
                    switch (filterDO.Name)
                    {
                        case "LotNum":
                            lotNumFilter = filterDO;
                            break;
                        case "DeviceModelPKID":
                            modelFilter = filterDO;
                            break;
                        case "DevicePKID":
                            deviceFilter = filterDO;
                            break;
                        case "QCLevel":
                            levelFilter = filterDO;
                            break;
                        case "CartridgeLotPKID":
                            //cartridgeLot filter exists
                            cartridgeLotFilter = filterDO;
                            break;
                        case "AnalytePKID":
                            analyteFilter = filterDO;
                            break;
                        case "LocationPKID":
                            locationFilter = filterDO;
                            break;
                        default:
                            break;
                    }
                }

                // Each filter goes in as its own one-element list. Filters with empty ItemValues
                // are skipped so that an unset filter does not narrow the search.
                DataRequest<LJQCRecordDDO> rq = new DataRequest<LJQCRecordDDO>();
                // Filters
                if (modelFilter != null && !string.IsNullOrEmpty(modelFilter.ItemValues))
                {
                    rq.FilterList.Add(new List<BaseDO> { modelFilter });
                }
                if (levelFilter != null && !string.IsNullOrEmpty(levelFilter.ItemValues))
                {
                    rq.FilterList.Add(new List<BaseDO> { levelFilter });
                }
               
                if (deviceFilter != null && !string.IsNullOrEmpty(deviceFilter.ItemValues))
                {
                    rq.FilterList.Add(new List<BaseDO> { deviceFilter });
                }
                if (cartridgeLotFilter != null && !string.IsNullOrEmpty(cartridgeLotFilter.ItemValues))
                {
                    rq.FilterList.Add(new List<BaseDO> { cartridgeLotFilter });
                }
                if (lotNumFilter != null && !string.IsNullOrEmpty(lotNumFilter.ItemValues))
                {
                    rq.FilterList.Add(new List<BaseDO> { lotNumFilter });
               }
                 if (analyteFilter != null && !string.IsNullOrEmpty(analyteFilter.ItemValues))
                 {
                     rq.FilterList.Add(new List<BaseDO> { analyteFilter });
                 }
                if (config.DateRangeFilter != null)
                {
                    // The range is copied into a new filter typed as DateType, whereas
                    // _GetLJFilter built it as DateTimeType.
                    DateRangeFilterDO timeRangeFilter = new DateRangeFilterDO();
                    timeRangeFilter.StartDate = config.DateRangeFilter.StartDate;
                    timeRangeFilter.EndDate = config.DateRangeFilter.EndDate;
                    timeRangeFilter.DataType = FilterDataType.DateType;
                    timeRangeFilter.Name = "TestTime";
                    rq.FilterList.Add(new List<BaseDO> { timeRangeFilter });
                }
                 // Unlike the filters above, the location filter is added whenever it exists, with
                 // no check on its ItemValues.
                 if (locationFilter != null)
                 {
                     rq.FilterList.Add(new List<BaseDO> { locationFilter });
                 }

                rq.LoginName = userid;
                var lstDOs = da.Search<LJQCRecordDDO>(rq);
                
                // OrderBy is deferred, so each of the two loops below enumerates and sorts lstDOs
                // afresh in ascending TestTime order.
                var lstDOsOrdered = lstDOs.OrderBy(c => c.TestTime);
                
                LeveyJenningsDataSeriesDTO lst = new LeveyJenningsDataSeriesDTO();
                lst.VendorMean = 0;
                if (lstDOs != null && lstDOs.Count > 0)
                {
                    // The unit comes from the first record as the search returned it, before
                    // sorting.
                    lst.Unit = lstDOs[0].UnitLabel;
                    unit = lstDOs[0].UnitLabel;
                }
                if (analyteFilter != null && !string.IsNullOrEmpty(analyteFilter.ItemValues))
                {                    
                        lst.AnalyteID = System.Convert.ToInt32(analyteFilter.ItemValues);
                }
                if (levelFilter != null)
                {
                    if (!string.IsNullOrEmpty(levelFilter.ItemValues))
                    {
                        lst.QCLevel = levelFilter.ItemValues;
                        qcLevel = levelFilter.ItemValues;
                    }
                }
                if (lotNumFilter != null)
                {
                    if (!string.IsNullOrEmpty(lotNumFilter.ItemValues))
                    {
                        lst.QCFileDefName = lotNumFilter.ItemValues;
                    }
                }
                if (cartridgeLotFilter != null)
                {
                    if (!string.IsNullOrEmpty(cartridgeLotFilter.ItemValues))
                    {
                        // With no cartridge lot filter, cartridgeLotID stays 0, and the lookup
                        // below finds a lot only if one has ID 0.
                        cartridgeLotID = System.Convert.ToInt64(cartridgeLotFilter.ItemValues);
                    }
                }

                double cartridgeStartLimit = 0;
                double cartridgeEndLimit = 0;

                var cartridgeLotDOs = da.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges);
                var cartridgeLotDO = cartridgeLotDOs.Where(c => c.ID == cartridgeLotID).FirstOrDefault();

                // Only levels L, N and H select limits. Any other level, a missing lot or a null
                // limit leaves that limit at 0.
                if (cartridgeLotDO != null)
                {
                    if (qcLevel == "L")
                    {
                        cartridgeStartLimit = cartridgeLotDO.LowStartLimit != null ? Convert.ToDouble(cartridgeLotDO.LowStartLimit) : 0;
                        cartridgeEndLimit = cartridgeLotDO.LowEndLimit != null ? Convert.ToDouble(cartridgeLotDO.LowEndLimit) : 0;
                    }
                    else if (qcLevel == "N")
                    {
                        cartridgeStartLimit = cartridgeLotDO.NormalStartLimit != null ? Convert.ToDouble(cartridgeLotDO.NormalStartLimit) : 0;
                        cartridgeEndLimit = cartridgeLotDO.NormalEndLimit != null ? Convert.ToDouble(cartridgeLotDO.NormalEndLimit) : 0;
                    }
                    else if (qcLevel == "H")
                    {
                        cartridgeStartLimit = cartridgeLotDO.HighStartLimit != null ? Convert.ToDouble(cartridgeLotDO.HighStartLimit) : 0;
                        cartridgeEndLimit = cartridgeLotDO.HighEndLimit != null ? Convert.ToDouble(cartridgeLotDO.HighEndLimit) : 0;
                    }
                }

                // The lot's limits are treated as the ±2 SD range. For limits 10 and 14,
                // VendorMean is 12 and Vendor2SD is 2, so one SD is 1. When both limits are 0,
                // VendorMean is 0 and the vendor branch below is not taken.
                lst.VendorMean = Math.Round((cartridgeStartLimit + cartridgeEndLimit) / 2, 2);
                lst.Vendor2SD = Math.Round((cartridgeEndLimit - cartridgeStartLimit) / 2, 2);
                lst.Mean = 0;
                lst.N = 0;               

                lst.LJDataPoints = new List<LeveyJenningsDataPointDTO>();
                foreach (var lstDO in lstDOsOrdered)
                {
                    DateTime dtTestTime = DateTime.MinValue;
                    DateTimeOffset? dtTestTimeOffset = lstDO.TestTime;
                    if (dtTestTimeOffset != null)
                    {
                        // The stored offset is discarded. The clock time is wrapped as a DateTime
                        // of unspecified kind, which the DateTimeOffset constructor treats as
                        // local time. A record with no TestTime keeps DateTime.MinValue.
                        dtTestTime = DateUtilities.ConvertToDateTime(new DateTimeOffset(dtTestTimeOffset.Value.DateTime));
                    }

                    LeveyJenningsDataPointDTO lstData = new LeveyJenningsDataPointDTO()
                    {
                        TestRecordPKID = lstDO.RecordPKID,
                        TestTime = dtTestTime,
                        DeviceName = lstDO.DeviceName,
                        CartridgeLot = lstDO.CartridgeLotNum,
                        strTestTime = DateUtilities.ConvertToDateTimeString(dtTestTime),
                    };

                    // The displayed value is rounded to two decimals, but Mean accumulates the
                    // unrounded value.
                    lstData.ValueStr = Math.Round((double)lstDO.Value, 2).ToString();

                    lst.Mean += (double)lstDO.Value;
                    lst.LJDataPoints.Add(lstData);
                }
                lst.N = lst.LJDataPoints.Count;
                
                //check weather to use Vendor mean and 2 SD
                bool bUseVendorMean = false;
                // Vendor limits are used only when Mode is DefaultRange and the lot gave a
                // non-zero VendorMean. Otherwise statistics are computed from the points, so
                // DefaultRange falls back to computed values when no lot limits were found.
                if (Mode == "DefaultRange" && lst.VendorMean!=0)
                {
                    bUseVendorMean = true;
                }

                if (bUseVendorMean)
                {
                    //use predefined Mean and 2SD
                    lst.ActiveMean = lst.VendorMean;
                    // With VendorMean 12 and Vendor2SD 2, TargetSD is 13, Target2SD 14, Target3SD
                    // 15, YMax 16 and YMin 8. The axis thus spans ±4 SD, as in the computed
                    // branch.
                    lst.TargetSD = lst.VendorMean + lst.Vendor2SD / 2;
                    lst.nTargetSD = lst.VendorMean - lst.Vendor2SD / 2;
                    lst.Target2SD = lst.VendorMean + lst.Vendor2SD;
                    lst.nTarget2SD = lst.VendorMean - lst.Vendor2SD;
                    lst.Target3SD = lst.VendorMean + lst.Vendor2SD / 2 * 3;
                    lst.nTarget3SD = lst.VendorMean - lst.Vendor2SD / 2 * 3;
                    lst.YMax = lst.ActiveMean + 2 * lst.Vendor2SD;
                    lst.YMin = lst.ActiveMean - 2 * lst.Vendor2SD;
                    lst.YAxesLabel = LabelMgr.GetParameterizedLabel("Range_1", new string[] { unit });
                }
                else
                {
                    // At this point Mean holds the sum of the values; dividing by N turns it into
                    // the average.
                    lst.Mean = lst.Mean / lst.N;

                    double variance = 0;
                    string unitlabel = string.Empty;
                    string analytename = string.Empty;
                    foreach (var lstDO in lstDOsOrdered)
                    {
                        // Squared deviations are taken from the unrounded mean. The unit label and
                        // analyte name come from the first record, in time order, that has a
                        // non-empty value.
                        variance += ((double)lstDO.Value - lst.Mean) * ((double)lstDO.Value - lst.Mean);
                        if (string.IsNullOrEmpty(unitlabel))
                        {
                            unitlabel = lstDO.UnitLabel;
                        }
                        if (string.IsNullOrEmpty(analytename))
                        {
                            analytename = lstDO.AnalyteName;
                        }
                    }

                    // Dividing by N rather than N-1 gives the population SD. For values 4 and 6,
                    // the mean is 5, the variance is (1+1)/2 = 1 and the SD is 1.
                    variance /= lst.N;
                    lst.SD = Math.Sqrt(variance);

                    lst.Mean = Math.Round(lst.Mean, 2);
                    lst.SD = Math.Round(lst.SD, 2);
                    // CV is computed from the already rounded SD and Mean, and stays 0 when Mean
                    // is not positive. For mean 5 and SD 1, CV is 20.
                    if (lst.Mean > 0)
                    {
                        lst.CV = lst.SD / lst.Mean * 100;
                    }
                    lst.CV = Math.Round(lst.CV, 2);
                    lst.ActiveMean = lst.Mean;
                    lst.TargetSD = lst.SD * 1 + lst.Mean;
                    lst.nTargetSD = lst.Mean - lst.SD * 1;
                    lst.Target2SD = lst.SD * 2 + lst.Mean;
                    lst.nTarget2SD = lst.Mean - lst.SD * 2;
                    lst.Target3SD = lst.SD * 3 + lst.Mean;
                    lst.nTarget3SD = lst.Mean - lst.SD * 3;
                    // The Y-axis bounds sit at ±4 SD, one SD beyond the outer control lines.
                    lst.YMax = lst.SD * 4 + lst.Mean;
                    lst.YMin = lst.Mean - lst.SD * 4;
                    lst.YAxesLabel = LabelMgr.GetParameterizedLabel("Range_1", new string[] { unitlabel });
                    lst.AnalyteName = "Analyte: " + analytename;
                }
                lst.XAxesLabel = TestRecordLabelConstants.QCTestRun;

                // The single series replaces whatever LJDataSeriesList held before.
                dto.LJDataSeriesList = lst;
            }
        }
    }

    /// <summary>
    /// Result returned by GetLeveyJenningsDTO; despite its name, LJDataSeriesList holds one series
    /// object.
    /// </summary>
    [Serializable]
    public class LeveyJenningsDTO
    {
        public LeveyJenningsDataSeriesDTO LJDataSeriesList { get; set; }
    }

    /// <summary>
    /// One chart series: the points plus the centre, control lines and axis settings.
    /// </summary>
    [Serializable]
    public class LeveyJenningsDataSeriesDTO
    {
        public int AnalyteID { get; set; }
        public int QCAnalyteDefID { get; set; }
        public string AnalyteName { get; set; }
        public string Unit { get; set; }
        public string QCLevel { get; set; }
        public int QCFileDefPKID { get; set; }
        public string QCFileDefName { get; set; }
        /// <summary>
        /// Midpoint and half-width of the cartridge lot's limits for the QC level, both rounded to
        /// two decimals.
        /// </summary>
        public double VendorMean { get; set; }
        public double Vendor2SD { get; set; }
        /// <summary>
        /// Centre line actually drawn: VendorMean in the vendor branch, the computed Mean
        /// otherwise.
        /// </summary>
        public double ActiveMean { get; set; }
        public double Active2SD { get; set; }
        /// <summary>
        /// Lines at 1, 2 and 3 SD above the centre; the n-prefixed twins are the same distances
        /// below it.
        /// </summary>
        public double TargetSD { get; set; }
        public double nTargetSD { get; set; }
        public double Target2SD { get; set; }
        public double nTarget2SD { get; set; }
        public double Target3SD { get; set; }
        public double nTarget3SD { get; set; }
        public double YMax { get; set; }
        public double YMin { get; set; }
        public string XAxesLabel { get; set; }
        public string YAxesLabel { get; set; }
        /// <summary>
        /// Number of points. In the non-vendor branch, Mean, SD and CV (a percentage) are computed
        /// from these points.
        /// </summary>
        public int N { get; set; }
        public double Mean { get; set; }
        public double SD { get; set; }
        public double CV { get; set; }
        public List<LeveyJenningsDataPointDTO> LJDataPoints { get; set; }
    }
    
    /// <summary>
    /// One plotted point. ValueStr holds the value rounded to two decimals as text, and strTestTime
    /// holds the formatted TestTime.
    /// </summary>
    [Serializable]
    public class LeveyJenningsDataPointDTO
    {
        public long TestRecordPKID { get; set; }
        public DateTime TestTime { get; set; }
        public string ValueStr { get; set; }
        public string Unit { get; set; }
        public string DeviceName { get; set; }
        public string CartridgeLot { get; set; }
        public string strTestTime { get; set; }
    }

    /// <summary>
    /// Carries the same identifying fields as a data point, with an Excluded flag in place of the
    /// value and unit.
    /// </summary>
    [Serializable]
    public class LeveyJenningsDataPointCommonDTO
    {
        public long TestRecordPKID { get; set; }
        public DateTime TestTime { get; set; }
        public bool Excluded { get; set; }
        public string DeviceName { get; set; }
        public string CartridgeLot { get; set; }
        public string strTestTime { get; set; }
    }

    /// <summary>
    /// Pairs an ID with a name.
    /// </summary>
    public class QCAnalyteDTO
    {
        public long ID { get; set; }
        public string Name { get; set; }
    }
}

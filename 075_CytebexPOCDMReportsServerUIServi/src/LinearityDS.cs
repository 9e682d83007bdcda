/*
 * Builds the data for a linearity chart of QC results. Request parameters become a filter config.
 * QC ranges are fetched and averaged into one expected point per level. QC records are then
 * fetched and sorted into in-range and out-of-range points by comparing each rounded value with
 * its level's limits. getLinearityPlot runs _GetLinearityFilter and then getQCRecordData, which
 * fills the series object it is handed; the series lists are only created inside getQCRecordData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;


namespace Cytebex.POC.DM.ReportsServerUIService
{
    public class LinearityDS
    {
        /// <summary>
        /// One chart point. Measured points get the record fields from getQCRecordData, while
        /// expected points carry only ValueStr and a Level prefixed with L, such as "L3".
        /// </summary>
        public class LinearityDataPointDTO
        {
            public long TestRecordPKID { get; set; }
            public DateTime TestTime { get; set; }
            public string ValueStr { get; set; }
            public string Unit { get; set; }
            public string DeviceName { get; set; }
            public string CartridgeLot { get; set; }
            public string strTestTime { get; set; }

            public string Level { get; set; }
            public string LevelValue { get; set; }
            public double HighLimit { get; set; }
            public double LowLimit { get; set; }

        }

        public class Xtick
        {
            public int ID { get; set; }
            public string Value { get; set; }

        }

        /// <summary>
        /// Chart result: Expected holds one averaged point per QC range, and InRange and OutofRange
        /// split the measured points. YMin and YMax span the lowest low limit and the highest high
        /// limit, while ChartTitle and the X bounds are left at their defaults by this code.
        /// </summary>
        public class LinearityDataSeriesDTO
        {
            public List<LinearityDataPointDTO> InRange { get; set; }
            public List<LinearityDataPointDTO> OutofRange { get; set; }
            public List<LinearityDataPointDTO> Expected { get; set; }
            public string ChartTitle { get; set; }
            public double YMin { get; set; }
            public double YMax { get; set; }
            public double XMin { get; set; }
            public double XMax { get; set; }

        }
        /// <summary>
        /// Expects a request whose Parameters include UserID; its value becomes the login name for
        /// both searches in getQCRecordData.
        /// </summary>
        public LinearityDataSeriesDTO getLinearityPlot(RequestDO request = null)
        {
            LinearityDataSeriesDTO dtoDataSeries = new LinearityDataSeriesDTO();
            LinearityFilterConfigDO filter = _GetLinearityFilter(request);
            var UserID = request.Parameters.Where(c => c.Name == "UserID").FirstOrDefault();
            getQCRecordData(UserID.Value, dtoDataSeries, filter);
            return dtoDataSeries;
        }
        /// <summary>
        /// Copies named request parameters onto the default CombFilters of a new
        /// LinearityFilterConfigDO, matching by filter name; the ControlLot parameter feeds the
        /// filter named LotNum. Only the location is optional here and is left untouched when
        /// absent.
        /// </summary>
        private static  LinearityFilterConfigDO _GetLinearityFilter(RequestDO request)
        {
            LinearityFilterConfigDO tempFilter = new LinearityFilterConfigDO();

            CommandParameterDO cpDeviceModel = request.Parameters.Where(c => c.Name == "DeviceModelPKID").FirstOrDefault();
            CommandParameterDO cpDevice = request.Parameters.Where(c => c.Name == "DevicePKID").FirstOrDefault();
            CommandParameterDO cpLotNum = request.Parameters.Where(c => c.Name == "ControlLot").FirstOrDefault();
            CommandParameterDO cpLoc = request.Parameters.Where(c => c.Name == "LocationPKID").FirstOrDefault();
            // Filters whose names match none of the cases keep whatever ItemValues the config
            // created them with.
            foreach (FilterDO f in tempFilter.CombFilters)
            {
                switch (f.Name)
                {
                    case "LotNum":
                        f.ItemValues = cpLotNum.Value;
                        break;
                    case "DeviceModelPKID":
                        f.ItemValues = cpDeviceModel.Value;
                        break;
                    case "DevicePKID":
                        f.ItemValues = cpDevice.Value;
                        break;
                    case "LocationPKID":
                        if (cpLoc != null)
                        {
                            f.ItemValues = cpLoc.Value;
                        }
                        break;
                }

            }
            // Whichever of StartDate or EndDate appears first creates the date filter. With only
            // one bound the range is one-sided, and with neither no DateRangeFilter is set.
            DateRangeFilterDO dateFilter = null;
            CommandParameterDO startDate = request.Parameters.Where(c => c.Name == "StartDate").FirstOrDefault();
            CommandParameterDO endDate = request.Parameters.Where(c => c.Name == "EndDate").FirstOrDefault();
            if (startDate != null)
            {
                if (dateFilter == null)
                {
                    dateFilter = new DateRangeFilterDO();
                    dateFilter.DataType = FilterDataType.DateType;
                    dateFilter.Name = "TestTime";
                }
                string start_date_str = startDate.Value;
                // The end bound below is given the same "00:00" time argument as the start bound.
                dateFilter.StartDate = DateUtilities.ConvertToDateTime(start_date_str, "00:00");
            }
            if (endDate != null)
            {
                if (dateFilter == null)
                {
                    dateFilter = new DateRangeFilterDO();
                    dateFilter.DataType = FilterDataType.DateType;
                    dateFilter.Name = "TestTime";
                }
                string end_date_str = endDate.Value;
                dateFilter.EndDate = DateUtilities.ConvertToDateTime(end_date_str, "00:00");

            }
            if (dateFilter != null)
            {
                tempFilter.DateRangeFilter = dateFilter;
            }
            return tempFilter;
        }
        /// <summary>
        /// Fills dataseries from two searches run as userid. QC ranges are filtered by device model
        /// and lot, and QC records by model, device, location, date range and lot. Each record is
        /// matched to the first range with the same QCLevel, and records with no matching range go
        /// into neither list.
        /// </summary>
        public void getQCRecordData(string userid, LinearityDataSeriesDTO dataseries, LinearityFilterConfigDO config)
        {
            DataAccessor da = new DataAccessor();
            FilterDO lotFilter=null;
            FilterDO deviceModelFilter=null;
            FilterDO deviceFilter=null;
            FilterDO locationFilter=null;
            // Picks the filters out by name. If a name appears twice the last one wins, and a
            // filter that is absent stays null and is skipped below.
            foreach (FilterDO f in config.CombFilters)
            {
                switch (f.Name)
                {
                    case "LocationPKID":
                        locationFilter = f;
                        break;
                    case "LotNum":
                        lotFilter = f;
                        break;
                    case "DeviceModelPKID":
                        deviceModelFilter = f;
                        break;
                    case "DevicePKID":
                        deviceFilter = f;
                        break;
                }

            }
            // The lists are replaced on every call, so any earlier contents of dataseries are
            // discarded.
            dataseries.InRange = new List<LinearityDataPointDTO>();
            dataseries.Expected = new List<LinearityDataPointDTO>();
            dataseries.OutofRange = new List<LinearityDataPointDTO>();
            DataRequest<LinearityQCRangeDDO> rangerequest = new DataRequest<LinearityQCRangeDDO>();
            rangerequest.LoginName = userid;
            List<LinearityQCRangeDDO> qcRanges = null;         
            // Only filters with a non-empty ItemValues are added, each as its own inner list in
            // FilterList.
            if (deviceModelFilter != null && !string.IsNullOrEmpty(deviceModelFilter.ItemValues))
            {
                rangerequest.FilterList.Add(new List<BaseDO>() { deviceModelFilter });           
            }
            if (lotFilter != null && !string.IsNullOrEmpty(lotFilter.ItemValues))
            {
                rangerequest.FilterList.Add(new List<BaseDO>() { lotFilter });
            }
            // Ranges whose QCLevel is not one of the strings "1" to "5" are dropped. The ordering
            // compares strings, which matches numeric order for these single digits.
            List<string> supportedQCLevels = new List<string>() { "1", "2", "3", "4", "5" };
            qcRanges = da.Search<LinearityQCRangeDDO>(rangerequest).Where(c=>supportedQCLevels.Contains(c.QCLevel)).OrderBy(x=>x.QCLevel).ToList();
            foreach (LinearityQCRangeDDO range in qcRanges)
            {
                LinearityDataPointDTO expPointDto = new LinearityDataPointDTO();          
                // The expected value is the midpoint of the limits rounded to two places; for
                // example, low 4.0 and high 6.5 give 5.25.
                expPointDto.ValueStr = Math.Round(((double)((range.ExpectedLimitLow + range.ExpectedLimitHigh) / 2)), 2).ToString();
                expPointDto.Level = "L"+range.QCLevel.ToString();
                dataseries.Expected.Add(expPointDto);
            }
            // The record search adds device, location and date filters that the range search does
            // not use.
            DataRequest<LinearityQCRecordDDO> qcrequest = new DataRequest<LinearityQCRecordDDO>();
            if (deviceModelFilter != null && !string.IsNullOrEmpty(deviceModelFilter.ItemValues))
            {
                qcrequest.FilterList.Add(new List<BaseDO>() { deviceModelFilter });
            }
            if (deviceFilter != null && !string.IsNullOrEmpty(deviceFilter.ItemValues))
            {
                qcrequest.FilterList.Add(new List<BaseDO>() { deviceFilter });
            }
            if (locationFilter != null && !string.IsNullOrEmpty(locationFilter.ItemValues))
            {
                qcrequest.FilterList.Add(new List<BaseDO>() { locationFilter });
            }
            if (config.DateRangeFilter != null)
            {
                qcrequest.FilterList.Add(new List<BaseDO>() { config.DateRangeFilter });
            }
            if (lotFilter != null && !string.IsNullOrEmpty(lotFilter.ItemValues))
            {
                qcrequest.FilterList.Add(new List<BaseDO>() { lotFilter });
            }
            qcrequest.LoginName = userid;
            List<LinearityQCRecordDDO> list = da.Search<LinearityQCRecordDDO>(qcrequest);
            foreach (LinearityQCRecordDDO qcDDO in list)
            {
                DateTime dateVal = DateTime.MinValue;
                // A record without a TestTime keeps DateTime.MinValue, and that value is still
                // formatted into strTestTime.
                if (qcDDO.TestTime != null)
                {
                    dateVal = DateUtilities.ConvertToDateTime(new DateTimeOffset?((DateTimeOffset)qcDDO.TestTime.Value.DateTime));
                }
                LinearityDataPointDTO dto = new LinearityDataPointDTO();
                dto.TestRecordPKID = qcDDO.RecordPKID;
                dto.TestTime = dateVal;
                dto.DeviceName = qcDDO.DeviceName;
                dto.CartridgeLot = qcDDO.CartridgeLotNum;
                dto.strTestTime = DateUtilities.ConvertToDateTimeString(dateVal);
                dto.Level = qcDDO.QCLevel;
                dto.Unit = qcDDO.UnitLabel;
                dto.ValueStr = Math.Round(((double)qcDDO.Value), 2).ToString();
                // Classification uses the rounded value and inclusive limits. For example, 6.504
                // rounds to 6.5 and counts as in range against a high limit of 6.5.
                double roundval=Math.Round(((double)qcDDO.Value), 2);
                //find the correct range
                List<LinearityQCRangeDDO> matchedranges = qcRanges;
                // matchedranges is the same qcRanges list. Ranges at unsupported levels were
                // already dropped, so records at those levels are never plotted.
                LinearityQCRangeDDO matchedRange = matchedranges.Where(c => c.QCLevel == qcDDO.QCLevel).FirstOrDefault();
                if (matchedRange != null)
                {
                    if ((roundval >= matchedRange.ExpectedLimitLow && roundval <= matchedRange.ExpectedLimitHigh))
                    {
                        dataseries.InRange.Add(dto);
                    }
                    else
                    {
                        dataseries.OutofRange.Add(dto);
                    }
                }

            }
            // With no ranges, YMin and YMax stay 0. Otherwise, ranges of 4 to 6.5 and 9 to 11 give
            // a Y axis from 4 to 11.
            if (qcRanges.Count > 0)
            {
                dataseries.YMin = (double)qcRanges.Min(x => x.ExpectedLimitLow);
                dataseries.YMax = (double)qcRanges.Max(x => x.ExpectedLimitHigh);
            }
        }

    }
}

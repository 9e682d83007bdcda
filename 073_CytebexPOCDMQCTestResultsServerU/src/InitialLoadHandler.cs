/*
 * Answers the initial-load command for the QC test results grid. It fills one QCContentData
 * payload with the user's QC filter config, view headers, column control config and labels, then
 * loads the grid rows by one of three paths. A saved "my view" is used when FuncType or Name is
 * given; a certification-based search is used when CertificationID is given; otherwise a general
 * filtered and paged search runs. Every path builds a DataRequest filter list, runs
 * accessor.Search, disposes the accessor and converts the rows through the shared converter. The
 * first row's detail rides along in the response, and any failure is captured in an
 * ExceptionStatusDO that Execute turns into an error response.
 */
using Cytebex.POC.DM.CannedComments;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.AppCacheMgmt;
using System.Web.Script.Serialization;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using Cytebex.POC.DM.DeviceManagement;
using DataAccessor = Cytebex.POC.Common.DataProvider.DataAccessor;


namespace Cytebex.POC.DM.QCTestResultsServerUIService
{ 
    /// <summary>
    /// Command executer for the initial load; keeps no per-request state apart from the converter,
    /// so one instance can serve repeated requests.
    /// </summary>
    public class InitialLoadHandler : ICmdExecuter
   {
       /// <summary>
       /// Shared by all three grid loaders to turn QCTestRecordDDO rows into QCTestDTO rows.
       /// </summary>
       QCTestConverter _recordConverter = new QCTestConverter();
       /// <summary>
       /// Copies RequestType, RequestGuid and Command onto the response so the caller can match it
       /// to its request, whether or not loading succeeds.
       /// </summary>
       public ResponseDO Execute(RequestDO request)
       {
           ResponseDO response = new ResponseDO() { RequestType = request.RequestType, RequestGuid = request.RequestGuid, Command = request.Command };
           ExceptionStatusDO status = _InitialLoadHandler(request, response);
           if (!status.Success)
           {
               response.Error = true;
               response.Data = status.Message;
           }
           return response;
       }
   

       /// <summary>
       /// Does the real work inside DMExceptionMgr.Process, which receives the status object; that
       /// same object is returned so Execute can read Success and Message.
       /// </summary>
       ExceptionStatusDO _InitialLoadHandler(RequestDO request, ResponseDO response)
       {
           QCContentData _qcContentData = new QCContentData();
           // Msg and globalFilterDTO start null and are only filled by the two searched paths, so
           // a saved-view load sends them as null.
           _qcContentData.Msg = null;
           _qcContentData.globalFilterDTO = null;
           ExceptionStatusDO status = new ExceptionStatusDO();
           DMExceptionMgr.Process(() =>
           {
               // The user ID is read by position, not by name, so callers must keep it in slot 3
               // of Parameters.
               string userId = request.Parameters[3].Value;
               IFilterMgr filterMgr = new FilterMgr();
               _qcContentData.FilterConfigDO = filterMgr.LoadFilterConfig<QCRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QC.ToString(), false);
               _qcContentData.FilterViewConfigDO = filterMgr.LoadViewHeaders(userId, FilterMgr.FilterFunctonType.QC.ToString());
               string controlKey = "QCTestResultControlConfig";
               _qcContentData.ConfigData = ColumnConfigHandler.LoadControlConfig(controlKey, userId);
               _qcContentData.Labels = SvgMgr.LoadLabels();
               string FuncType = null;
               string Name = null;
               // FirstOrDefault yields null when the parameter is absent; if it appears more than
               // once, only the first is used.
               CommandParameterDO FuncTypeParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "FuncType").FirstOrDefault();
               if (FuncTypeParam != null)
               {
                   FuncType = FuncTypeParam.Value;
               }

               CommandParameterDO NameParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "Name").FirstOrDefault();
               if (NameParam != null)
               {
                   Name = NameParam.Value;
               }

               // Only the presence of CertificationID picks the path here; its value is parsed
               // later in _LoadCertificationPassedGridData.
               CommandParameterDO isCertificationPassedParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "CertificationID").FirstOrDefault();

               // The saved view wins whenever either FuncType or Name is present, even if the
               // other is null and even if CertificationID is also sent.
               if (FuncType == null && Name == null)
               {
                   string msg = string.Empty;
                   GlobalFilterDTO globalFilter = null;
                   if (isCertificationPassedParam != null)
                   {
                       _qcContentData.gridData = _LoadCertificationPassedGridData(request, response, out msg, out globalFilter);
                   }
                   else
                   {
                       _qcContentData.gridData = _LoadGridData(request, response, out msg, out globalFilter);
                   }

                   _qcContentData.Msg = msg;
                   _qcContentData.globalFilterDTO = globalFilter;
               }
               else
               {
                   // This path writes SavedFilterConfigDO straight into the payload instead of
                   // returning a message or global filter.
                   _qcContentData.gridData = _LoadUserDefinedGridData(userId, FuncType, Name, _qcContentData, request);
               }

               // The payload is attached before the detail lookup, so a failure there still leaves
               // Data set until Execute replaces it with the error text.
               response.Data = _qcContentData;

               // Only the first grid row gets its detail preloaded; an empty or null grid sends
               // DetailItem as null.
               if (_qcContentData.gridData != null && _qcContentData.gridData.Count > 0)
               {
                   QCTestDTO qcTestDTO = _qcContentData.gridData.First<QCTestDTO>();
                   response.DetailItem = LoadDetailsHandler.LoadDetail(qcTestDTO.TestRecordID, null);
               }
               else
               {
                   response.DetailItem = null;
               }
           }, status);
           return status;
       }


       /// <summary>
       /// Builds the general search: the user's saved combo filters overridden by request values,
       /// then either location/date filters or a device-lockout window, then paging. Sets msg when
       /// the result exceeds the allowed count and globalFilter only on the lockout branch.
       /// </summary>
       List<QCTestDTO> _LoadGridData(RequestDO request, ResponseDO response, out string msg, out GlobalFilterDTO globalFilter)
       {
           DataRequest<QCTestRecordDDO> dataReq = new DataRequest<QCTestRecordDDO>();
           // Positional parameters: 1 page index, 2 page size, 3 user ID, 4 location ID, 5 and 6
           // start and end dates.
           string locationID = request.Parameters[4].Value;
           int pageIndex = 1;
           int.TryParse(request.Parameters[1].Value, out pageIndex);
           int pageSize = 500;
           int.TryParse(request.Parameters[2].Value, out pageSize);
           string userId = request.Parameters[3].Value;
           string dateStart = request.Parameters[5].Value;
           string dateEnd = request.Parameters[6].Value;

           string comboFilterDO = null;
           string alertName = null;
           string flagStatus = null;
           long deviceModelPKID = 0;
           bool gridMaybelocked = true;

           msg = null;
           globalFilter = null;

           DataAccessor accessor = new DataAccessor();

           CommandParameterDO comboFilterDOParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "FilterDO").FirstOrDefault();
           if (comboFilterDOParam != null)
           {
               comboFilterDO = comboFilterDOParam.Value;
           }

           string flagName = null;
           CommandParameterDO alertNameParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "Alert").FirstOrDefault();
           FilterDO FilterPassRate = null;
           FilterDO FilterTest = null;

           // A Failed alert is not treated as a flag: the alert parameter is cleared so no flag
           // lookup happens, and instead a Status = failed filter and a test type filter for the
           // cached CONTROL type are prepared, to be appended near the end.
           if (alertNameParam != null && alertNameParam.Value == TestRecordConstants.Failed_Status)
           {
               alertNameParam = null;
               FilterDO FilterFail = new FilterDO();
               FilterFail.Name = "Status";
               FilterFail.ItemValues = TestRecordConstants.Failed_Status;

               FilterPassRate = FilterFail;

               QCRecordFilterDef QCRecordFilterDef = new QCRecordFilterDef();
               FilterTest = QCRecordFilterDef.TestTypePKID;
               FilterTest.ItemValues = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CONTROL").ID;
           }

           // The alert name is turned into a flag ID by name lookup; DeviceLockoutQCTests is
           // exempt because it steers to the device branch below. If no flag matches, alertName
           // stays null and the saved Alert filter keeps its own value.
           if (alertNameParam != null)
           {
               flagName = alertNameParam.Value;
               if (flagName != "DeviceLockoutQCTests")
               {
                   FlagDO flag = accessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
                                                .Where<FlagDO>(c => c.Name == flagName).FirstOrDefault<FlagDO>();
                   if (flag != null)
                   {
                       alertName = flag.ID.ToString();
                   }

               }
           }

           CommandParameterDO flagStatusParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "AlertStatus").FirstOrDefault();
           // AlertStatus is ignored for the lockout case.
           if (flagStatusParam != null && flagName != "DeviceLockoutQCTests")
           {
               flagStatus = flagStatusParam.Value;
           }
           CommandParameterDO deviceModelPKIDParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "DeviceModelPKID").FirstOrDefault();
           if (deviceModelPKIDParam != null)
           {
               // Convert.ToInt32 throws on a non-numeric value; the exception is then reported
               // through the status rather than escaping.
               deviceModelPKID = System.Convert.ToInt32(deviceModelPKIDParam.Value);
           }

           IFilterMgr filterMgr = new FilterMgr();
           QCRecordFilterConfigDO qccomboFilter = filterMgr.LoadFilterConfig<QCRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QC.ToString(), false);
           // Each saved combo filter may be overridden by the request: Alert by the resolved flag
           // ID, AlertStatus only when a flag was resolved, DeviceModelPKID when above zero. Any
           // filter left with a non-null ItemValues is added as its own one-item list.
           foreach (FilterDO comboFilter in qccomboFilter.CombFilters)
           {
               if (comboFilter.Name == "Alert" && gridMaybelocked != false)
               {
                   if (alertName != null)
                   {
                       comboFilter.ItemValues = alertName;
                   }
               }
               else if (alertName != null && comboFilter.Name == "AlertStatus" && gridMaybelocked != false)
               {
                   if (flagStatus != null)
                   {
                       comboFilter.ItemValues = flagStatus;
                   }
               }
               else if (comboFilter.Name == "DeviceModelPKID" && deviceModelPKID > 0)
               {
                   comboFilter.ItemValues = deviceModelPKID.ToString();
               }

               if (comboFilter.ItemValues != null)
               {
                   dataReq.FilterList.Add(new List<BaseDO>() { comboFilter });
               }
           }

           // Normal branch: location and date range come from the positional parameters, plus any
           // combo filters sent as JSON in FilterDO.
           if (flagName != "DeviceLockoutQCTests")
           {
               QCRecordFilterDef LocationFilter = new QCRecordFilterDef();
               FilterDO LocationPKID = LocationFilter.LocationPKID;
               LocationPKID.ItemValues = locationID;
               dataReq.FilterList.Add(new List<BaseDO>() { LocationPKID });

               DateRangeFilterDO DateRangeFilter = qccomboFilter.DateRangeFilter;
               // Both ends are converted with a "00:00" time part.
               DateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(dateStart, "00:00");
               DateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(dateEnd, "00:00");
               dataReq.FilterList.Add(new List<BaseDO>() { DateRangeFilter });

               //QC Test Results server side: When loading results from TR  search bar  - adding the predefined filters for saved search
               if (comboFilterDO != null)
               {
                   JavaScriptSerializer javaScriptSerializer = new JavaScriptSerializer();
                   // Every deserialized combo filter is added, with no ItemValues check as in the
                   // loop above.
                   QCRecordFilterConfigDO testRecordFilterConfigDO = javaScriptSerializer.Deserialize<QCRecordFilterConfigDO>(comboFilterDO);

                   foreach (FilterDO comboFilter in testRecordFilterConfigDO.CombFilters)
                   {
                       dataReq.FilterList.Add(new List<BaseDO>() { comboFilter });

                   }
               }
           }
           else
           {
               // Lockout branch: a non-null globalFilter is returned so the payload carries the
               // date window and location used.
               globalFilter = new GlobalFilterDTO();
               // The ID parameter serves twice: as the DevicePKID filter value and, parsed as a
               // long, as the key for the device lookup.
               CommandParameterDO serialNoParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "ID").FirstOrDefault();
               if (serialNoParam != null)
               {
                   string resultsForSerialNo = serialNoParam.Value;

                   QCRecordFilterDef DeviceFilter = new QCRecordFilterDef();
                   FilterDO DevicePKIDValues = DeviceFilter.DevicePKID;
                   DevicePKIDValues.ItemValues = resultsForSerialNo;
                   dataReq.FilterList.Add(new List<BaseDO>() { DevicePKIDValues });

                   long deviceID = 0;
                   // If parsing fails, deviceID stays 0 and the query looks for ID 0; with no
                   // device found, no date filter or global filter values are added.
                   long.TryParse(resultsForSerialNo, out deviceID);
                   DeviceDO deviceDO = accessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges)
                                                .Where<DeviceDO>(c => c.ID == deviceID).FirstOrDefault<DeviceDO>();
                   if (deviceDO != null)
                   {
                       // Picks the most recent DEVICE_LOCKOUT alert by StartDate; with none, the
                       // window ends today.
                       DeviceAlertDO deviceAlert = deviceDO.DeviceAlerts.Where<DeviceAlertDO>
                                                (c => c.DMAlert.Name == AlertTypes.DEVICE_LOCKOUT.ToString())
                                                .OrderByDescending<DeviceAlertDO, DateTime>(c => c.StartDate).FirstOrDefault();
                       DateTime startDate = DateTime.Today;
                       if (deviceAlert != null)
                       {
                           startDate = deviceAlert.StartDate;
                       }

                       // The window ends at the lockout start and reaches back the configured
                       // number of days, e.g. a lockout starting on the 20th with 7 look-back days
                       // gives the 13th to the 20th.
                       int numberOfLookBackDays = _GetLockoutLookBackDays();
                       DateRangeFilterDO DateRangeFilter = qccomboFilter.DateRangeFilter;
                       DateRangeFilter.StartDate = startDate.AddDays(-numberOfLookBackDays);
                       DateRangeFilter.EndDate = startDate;
                       dataReq.FilterList.Add(new List<BaseDO>() { DateRangeFilter });
                       globalFilter.DateFilter = new GlobalDateFilterDTO();
                       globalFilter.DateFilter.StartDate = DateRangeFilter.StartDate;
                       globalFilter.DateFilter.EndDate = DateRangeFilter.EndDate;
                       if (deviceDO.Location != null)
                       {
                           globalFilter.LocationID = deviceDO.Location.ID;
                           globalFilter.LocationSeqNumber = deviceDO.Location.SequenceNum.ToString();
                       }

                   }
               }
           }

           if (FilterPassRate != null)
           {
               dataReq.FilterList.Add(new List<BaseDO>() { FilterPassRate });
           }

           if (FilterTest != null)
           {
               dataReq.FilterList.Add(new List<BaseDO>() { FilterTest });
           }

           // Row offset from a 1-based page: page 3 with size 500 starts at row 1000; a page index
           // of 0 or less starts at row 0.
           dataReq.RequestedStartRowNum = 0;
           if (pageIndex > 0)
           {
               dataReq.RequestedStartRowNum = (pageIndex - 1) * pageSize;
           }
           dataReq.PageSize = pageSize;
           dataReq.LoginName = request.LoginName;

           List<QCTestRecordDDO> ddoItems = accessor.Search<QCTestRecordDDO>(dataReq);
           // The accessor is released right after the search; conversion below uses only the
           // returned rows.
           accessor.Dispose();
           // When the query matched more rows than allowed, msg carries the server text built from
           // the limit and the actual count.
           if (dataReq.OverLimit)
           {
               msg = FilterMgr.FilterServerMsg(dataReq.AllowedCountLimit, dataReq.QueryCount);
           }

           List<QCTestDTO> dtoItems = _recordConverter.DDOs2QCTestDTOs(ddoItems);
           return dtoItems;
       }


       /// <summary>
       /// Loads a saved view identified by Name, FuncType and user, applies its displayed filters
       /// plus a date range and optional global location, and stores the saved config on the
       /// payload. No page size or start row is set here, so DataRequest defaults apply.
       /// </summary>
       List<QCTestDTO> _LoadUserDefinedGridData(string userId, string FuncType, string Name, QCContentData _qcContentData,
                                                RequestDO request)
       {
           IFilterMgr filterMgr = new FilterMgr();
           // The date range object is taken from the user's general QC filter config, not from the
           // saved view.
           QCRecordFilterConfigDO ComboFilter = filterMgr.LoadFilterConfig<QCRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QC.ToString(), false);
           DataAccessor accessor = new DataAccessor();
           DataRequest<QCTestRecordDDO> dataReq = new DataRequest<QCTestRecordDDO>();

           MyViewHeader myViewHeader = new MyViewHeader();
           myViewHeader.Name = Name;
           myViewHeader.Type = FuncType;
           myViewHeader.UserID = userId;

           QCRecordFilterConfigDO savedQCFilter = filterMgr.LoadMyViewConfigDO<QCRecordFilterConfigDO>(myViewHeader);
           // Outbound data is loaded on a copy of the list taken by ToList, while the loop below
           // walks the original CombFilters.
           filterMgr.LoadFilterOutboundData(savedQCFilter.CombFilters.ToList());
           foreach (FilterDO comboFilter in savedQCFilter.CombFilters)
           {
               // Only filters marked for display take part in the search.
               if (comboFilter.Display == true)
               {
                   dataReq.FilterList.Add(new List<BaseDO>() { comboFilter });
               }
           }

           // Missing StartDate or EndDate parameters fall back to an empty string before
           // conversion.
           string startDate = string.Empty;
           CommandParameterDO startDateParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "StartDate").FirstOrDefault();
           if (startDateParam != null)
           {
               startDate = startDateParam.Value;
           }

           string endDate = string.Empty;
           CommandParameterDO endDateParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "EndDate").FirstOrDefault();
           if (endDateParam != null)
           {
               endDate = endDateParam.Value;
           }

           DateRangeFilterDO DateRangeFilter = ComboFilter.DateRangeFilter;
           DateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
           DateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
           dataReq.FilterList.Add(new List<BaseDO>() { DateRangeFilter });

           if (savedQCFilter.GlobalLocation != null)
           {
               // ItemValues must hold a numeric location ID or Convert.ToInt64 throws; the found
               // location's SequenceNum is copied onto the filter before it is added.
               long locID = System.Convert.ToInt64(savedQCFilter.GlobalLocation.ItemValues);
               LocationDO loc = accessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                                .Where<LocationDO>(c => c.ID == locID).FirstOrDefault<LocationDO>();
               if (loc != null)
               {
                   savedQCFilter.GlobalLocation.SequenceNum = loc.SequenceNum;
               }
               dataReq.FilterList.Add(new List<BaseDO>() { savedQCFilter.GlobalLocation });
           }
           dataReq.LoginName = request.LoginName;
           List<QCTestRecordDDO> ddoItems = accessor.Search<QCTestRecordDDO>(dataReq);
           accessor.Dispose();
           List<QCTestDTO> dtoItems = new List<QCTestDTO>();
           dtoItems = _recordConverter.DDOs2QCTestDTOs(ddoItems);
           _qcContentData.SavedFilterConfigDO = savedQCFilter;
           return dtoItems;
       }

       /// <summary>
       /// Searches control-type QC tests for the operator and device model of one certification,
       /// within the requested location and date range, with the same paging and over-limit message
       /// as _LoadGridData. The user's saved combo filters are not applied.
       /// </summary>
       private List<QCTestDTO> _LoadCertificationPassedGridData(RequestDO request, ResponseDO response, out string msg, out GlobalFilterDTO globalFilter)
       {
           DataRequest<QCTestRecordDDO> dataReq = new DataRequest<QCTestRecordDDO>();
           string locationID = request.Parameters[4].Value;

           int pageIndex = 1;
           int.TryParse(request.Parameters[1].Value, out pageIndex);
           int pageSize = 500;
           int.TryParse(request.Parameters[2].Value, out pageSize);
           string userId = request.Parameters[3].Value;
           string dateStart = request.Parameters[5].Value;
           string dateEnd = request.Parameters[6].Value;

           long deviceModelPKID = 0;
           long operatorPKID = 0;
           long certPKID = 0;

           msg = null;
           globalFilter = null;

           DataAccessor accessor = new DataAccessor();

           IFilterMgr filterMgr = new FilterMgr();
           QCRecordFilterConfigDO qccomboFilter = filterMgr.LoadFilterConfig<QCRecordFilterConfigDO>(userId, FilterMgr.FilterFunctonType.QC.ToString(), false);

           CommandParameterDO serialNoParam = request.Parameters.Where<CommandParameterDO>(c => c.Name == "CertificationID").FirstOrDefault();
           if (serialNoParam != null)
           {
               // long.Parse throws on a non-numeric CertificationID; that is reported through the
               // status.
               certPKID = long.Parse(serialNoParam.Value);
           }

           // With an ID of 0 or no matching certification, operator and device model stay 0 and
           // are still added as filters with value "0".
           if (certPKID != 0)
           {
               CertificationDO cert = accessor.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges)
                                            .Where<CertificationDO>(c => c.ID == certPKID).FirstOrDefault<CertificationDO>();
               if (cert != null)
               {
                   deviceModelPKID = cert.DeviceModelPKID;
                   operatorPKID = cert.Operator.ID;
               }
           }
           // One QCRecordFilterDef instance supplies all the filter definitions below, and the
           // FilterOperator variable is reused for each one.
           QCRecordFilterDef QCRecordFilter = new QCRecordFilterDef();
           FilterDO FilterOperator = QCRecordFilter.OperatorPKID;
           FilterOperator.ItemValues = operatorPKID.ToString();
           dataReq.FilterList.Add(new List<BaseDO>() { FilterOperator });
           FilterOperator = QCRecordFilter.DeviceModelPKID;
           FilterOperator.ItemValues = deviceModelPKID.ToString();
           dataReq.FilterList.Add(new List<BaseDO>() { FilterOperator });

           CachedItemDTO testType = AppCacheMgr.GetInstance().GetCachedTestTypeByName("CONTROL");
           // The test type filter is skipped when the CONTROL type is not cached or its ID is
           // blank.
           if (testType != null && !string.IsNullOrWhiteSpace(testType.ID))
           {
               FilterOperator = QCRecordFilter.TestTypePKID;
               FilterOperator.ItemValues = testType.ID;
               dataReq.FilterList.Add(new List<BaseDO>() { FilterOperator });
           }
           FilterDO Location = QCRecordFilter.LocationPKID;
           Location.ItemValues = locationID;
           dataReq.FilterList.Add(new List<BaseDO>() { Location });

           DateRangeFilterDO DateRangeFilter = qccomboFilter.DateRangeFilter;
           DateRangeFilter.StartDate = DateUtilities.ConvertToDateTime(dateStart, "00:00");
           DateRangeFilter.EndDate = DateUtilities.ConvertToDateTime(dateEnd, "00:00");
           dataReq.FilterList.Add(new List<BaseDO>() { DateRangeFilter });

           dataReq.RequestedStartRowNum = 0;
           if (pageIndex > 0)
           {
               dataReq.RequestedStartRowNum = (pageIndex - 1) * pageSize;
           }
           dataReq.PageSize = pageSize;
           dataReq.LoginName = request.LoginName;

           List<QCTestRecordDDO> ddoItems = accessor.Search<QCTestRecordDDO>(dataReq);
           accessor.Dispose();
           if (dataReq.OverLimit)
           {
               msg = FilterMgr.FilterServerMsg(dataReq.AllowedCountLimit, dataReq.QueryCount);
           }

           List<QCTestDTO> dtoItems = _recordConverter.DDOs2QCTestDTOs(ddoItems);
           return dtoItems;
       }


       /// <summary>
       /// Reads LockoutLookBackDays from system config; a value that does not parse gives 0, which
       /// makes the lockout window start and end on the same moment.
       /// </summary>
       private int _GetLockoutLookBackDays()
       {
           int lookbackDays = 0;
           string lockoutLookBackDaysString = AppCacheMgr.GetInstance().GetSysConfigItemValue("LockoutLookBackDays").ToString();
           int.TryParse(lockoutLookBackDaysString, out lookbackDays);
           return lookbackDays;
       }
   }
}

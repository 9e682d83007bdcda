/*
 * Records audit-trail entries and reads them back, and stores error entries tied to an exception
 * record. Each save builds or receives an AuditTrailDO, writes a "function:detail" line through
 * LogMgr, marks the object New and persists it with a DataAccessor. A list of property changes is
 * packed into one string of "Name&O=old&N=new" parts joined by "~", and CreateDetailList unpacks
 * that string for display. The two LoadSystemAuditTrail overloads read a result cap from the
 * "AuditTrailViewMaxCount" setting, add one filter per criterion not set to "All", and report when
 * the match count passes the cap. DispatchError and DispatchErrorNew skip the database write when
 * DBDown is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.Common;
using Cytebex.POC.Common.DataProvider;
using System.Data.Objects;
using Cytebex.POC.DM.TemplateService;
using System.Globalization;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.Common.AppConfigMgr;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.AudiTrailMgmt
{
    public class AuditTrailMgr:IAuditTrailMgr
    {
        /// <summary>
        /// Serializes the database writes of the SaveAuditTrail overloads that take it. It is an
        /// instance field, so it only orders calls made on the same AuditTrailMgr instance.
        /// </summary>
        private object _lock = new Object();
        /// <summary>
        /// Taken only by Log2File. The other save paths log through _Log2File, which does not take
        /// it.
        /// </summary>
        private object _logLock = new Object();
        public static string FILTER_FUNCTIONTYPE = "FunctionType";
        // the user the audit entries of automatic jobs are written under, as the e-mail and LIS
        // transfer jobs write "System"
        public const string SystemUserLoginName = "System";
        public static string FILTER_USERID = "UserID";
        /// <summary>
        /// Returns a new list on each call. It holds 28 event names, and AddAttach and AutoSave are
        /// then removed, so 26 names are returned, each the enum member name.
        /// </summary>
        public static List<string> LoadVisibleEventList()
        {
            var evtList = new List<string>()
            {
                AuditTrailEventName.Error.ToString(),
                AuditTrailEventName.New.ToString(),
                AuditTrailEventName.Edit.ToString(),
                AuditTrailEventName.Delete.ToString(),
                AuditTrailEventName.Export.ToString(),
                AuditTrailEventName.Print.ToString(),
                AuditTrailEventName.Copy.ToString(),
                AuditTrailEventName.Submit.ToString(),
                AuditTrailEventName.Reviewed.ToString(),
                AuditTrailEventName.Approved.ToString(),
                AuditTrailEventName.Closed.ToString(),
                AuditTrailEventName.SignConfirm.ToString(),
                AuditTrailEventName.Login.ToString(),
                AuditTrailEventName.Logout.ToString(),
                AuditTrailEventName.LockAccount.ToString(),
                AuditTrailEventName.AutoSave.ToString(),
                AuditTrailEventName.AddAttach.ToString(),
                AuditTrailEventName.ViewAttach.ToString(),
                AuditTrailEventName.DeleteAttach.ToString(),
                AuditTrailEventName.EditComment.ToString(),
                AuditTrailEventName.ViewComment.ToString(),
                AuditTrailEventName.AddComment.ToString(),
                AuditTrailEventName.DeleteComment.ToString(),
                AuditTrailEventName.ViewAuditTrail.ToString(),
                AuditTrailEventName.Cancel.ToString(),
                AuditTrailEventName.ContinueExecution.ToString(),
                AuditTrailEventName.ViewProtocol.ToString(),
                AuditTrailEventName.ViewUserList.ToString(),
            };

            // Drops the two names added above, so callers never receive AddAttach or AutoSave.
            evtList = evtList.Where(c =>
                    c != AuditTrailEventName.AddAttach.ToString()
                    && c != AuditTrailEventName.AutoSave.ToString()
            ).ToList();

            return evtList;
        }

        /// <summary>
        /// eventname, functionname and username must be non-null, because Equals is called on them.
        /// The value "All" adds no filter for that field. Each chosen criterion goes in as its own
        /// filter list next to the time filter.
        /// </summary>
        public List<AuditTrailDDO> LoadSystemAuditTrail(string username, string eventname, string functionname, string time, string appID, string objectID, out bool IsOverLimit, out string Msg)
        {
            DataAccessor accessor = new DataAccessor();
            // Used when no "AuditTrailViewMaxCount" row exists. If the row holds text that is not
            // an integer, TryParse writes 0 here, not 2000.
            int allowedMaxCount = 2000;
            SysConfigValueDO scValueDO = accessor.LoadQuery<SysConfigValueDO>().FirstOrDefault(c => c.Name.Equals("AuditTrailViewMaxCount"));

            if (scValueDO != null)
            {
                Int32.TryParse(scValueDO.Value, out allowedMaxCount);
            }

            #region construct request

            DataRequest<AuditTrailDDO> queryDataRequest = new DataRequest<AuditTrailDDO>();

            // The time string is turned into a date filter by DTTFilterProcessor. It is the first
            // filter added to the request.
            DTTFilterProcessor processor = new DTTFilterProcessor(time);
            List<BaseDO> filterDOList = new List<BaseDO>() { processor.GetDTTFilter() };
            AuditTrailFilterDef trailDef = null;
            queryDataRequest.AddFilterValues(filterDOList);
            queryDataRequest.AllowedCountLimit = allowedMaxCount;

            #region add filters
            List<BaseDO> eventFilterList = null;
            //event
            if (!eventname.Equals("All"))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO eventDO = trailDef.EventName;
                eventDO.ItemValues = eventname;

                eventFilterList = new List<BaseDO>() { eventDO };
                queryDataRequest.AddFilterValues(eventFilterList);
            }

            // Unlike the other criteria, objectID uses null or empty rather than "All" to mean no
            // filter. Surrounding spaces are trimmed before it is matched.
            if (!string.IsNullOrEmpty(objectID))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO objectDO = trailDef.ObjectID;
                objectDO.ItemValues = objectID.Trim();

                eventFilterList = new List<BaseDO>() { objectDO };
                queryDataRequest.AddFilterValues(eventFilterList);
            }

            //function
            if (!functionname.Equals("All"))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO funcTypeDO = trailDef.FunctionType;
                funcTypeDO.ItemValues = functionname;

                eventFilterList = new List<BaseDO>() { funcTypeDO };
                queryDataRequest.AddFilterValues(eventFilterList);
            }


            //username
            if (!username.Equals("All"))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO userDO = trailDef.User;
                userDO.ItemValues = username;

                eventFilterList = new List<BaseDO>() { userDO };
                queryDataRequest.AddFilterValues(eventFilterList);
            }


            #endregion

            #endregion

            // QueryCount on the request is compared with the cap only after Search has run.
            var filterResultList = accessor.Search<AuditTrailDDO>(queryDataRequest);
            IsOverLimit = false;
            Msg = "";

            accessor.Dispose();

            // The results are returned even when the cap is passed. For example, with a cap of
            // 2000 and a QueryCount of 2500, IsOverLimit becomes true and Msg is filled from the
            // label with 2000, 2500 and the setting's label key.
            if (queryDataRequest.QueryCount > allowedMaxCount)
            {
                IsOverLimit = true;
                Msg = LabelMgr.GetParameterizedLabel("Msg_CountOverLimit_3", allowedMaxCount.ToString(), queryDataRequest.QueryCount.ToString(), DMSysLabelConstants.RSK_AuditTrailViewMaxCount);
            }

            return filterResultList;
        }
        /// <summary>
        /// Works the same way as the time-string overload, but filters on a creation-date range
        /// instead. Both dates are converted with the time "00:00".
        /// </summary>
        public List<AuditTrailDDO> LoadSystemAuditTrail(string username, string eventname, string functionname, string startDate, string endDate, string appID, string objectID, out bool IsOverLimit, out string Msg)
        {
            DataAccessor accessor = new DataAccessor();
            int allowedMaxCount = 2000;
            SysConfigValueDO scValueDO = accessor.LoadQuery<SysConfigValueDO>().FirstOrDefault(c => c.Name.Equals("AuditTrailViewMaxCount"));

            if (scValueDO != null)
            {
                Int32.TryParse(scValueDO.Value, out allowedMaxCount);
            }

            #region construct request
            DataRequest<AuditTrailDDO> queryDataRequest = new DataRequest<AuditTrailDDO>();
            AuditTrailFilterDef trailDef = null;
            List<BaseDO> filterDOList = null;

            trailDef = new AuditTrailFilterDef();
            DateRangeFilterDO rangeDO = trailDef.CreateTimeDateRange;
            rangeDO.StartDate = DateUtilities.ConvertToDateTime(startDate, "00:00");
            rangeDO.EndDate = DateUtilities.ConvertToDateTime(endDate, "00:00");
            // The range filter is added straight to FilterList, while the later criteria go
            // through AddFilterValues.
            queryDataRequest.FilterList.Add(new List<BaseDO>() { rangeDO });

            queryDataRequest.AllowedCountLimit = allowedMaxCount;

            //event
            if (!eventname.Equals("All"))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO eventDO = trailDef.EventName;
                eventDO.ItemValues = eventname;

                filterDOList = new List<BaseDO>() { eventDO };
                queryDataRequest.AddFilterValues(filterDOList);
            }

            if (!string.IsNullOrEmpty(objectID))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO objectDO = trailDef.ObjectID;
                objectDO.ItemValues = objectID.Trim();

                filterDOList = new List<BaseDO>() { objectDO };
                queryDataRequest.AddFilterValues(filterDOList);
            }

            //function
            if (!functionname.Equals("All"))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO funcTypeDO = trailDef.FunctionType;
                funcTypeDO.ItemValues = functionname;

                filterDOList = new List<BaseDO>() { funcTypeDO };
                queryDataRequest.AddFilterValues(filterDOList);

            }


            //username
            if (!username.Equals("All"))
            {
                trailDef = new AuditTrailFilterDef();
                FilterDO userDO = trailDef.User;
                userDO.ItemValues = username;

                filterDOList = new List<BaseDO>() { userDO };
                queryDataRequest.AddFilterValues(filterDOList);

            }

            #endregion
            var filterResultList = accessor.Search<AuditTrailDDO>(queryDataRequest);
            IsOverLimit = false;
            Msg = "";

            accessor.Dispose();

            if (queryDataRequest.QueryCount > allowedMaxCount)
            {
                IsOverLimit = true;
                Msg = LabelMgr.GetParameterizedLabel("Msg_CountOverLimit_3", allowedMaxCount.ToString(), queryDataRequest.QueryCount.ToString(), DMSysLabelConstants.RSK_AuditTrailViewMaxCount);
            }

            return filterResultList;
        }

        /// <summary>
        /// The predicate runs inside the query. ToList materializes the rows before the using block
        /// disposes the accessor, so no deferred query outlives it.
        /// </summary>
        public List<AuditTrailDO> LoadAuditTrail(System.Linq.Expressions.Expression<Func<AuditTrailDO, bool>> predicate)
        {
            using (DataAccessor da = new DataAccessor())
            {
                return da.LoadQuery<AuditTrailDO>().Where(predicate).ToList<AuditTrailDO>();
            }
        }
        /// <summary>
        /// Any exception, including one from ToTitleCase on a null objectName, is caught and
        /// written to the console. It is not rethrown, so callers never learn that a save failed.
        /// </summary>
        public void SaveAuditTrail(AuditTrailFunctionType functionType, AuditTrailEventName eventName, Boolean isException, String userID, String objectID, String objectName, String detail, string appID = null)
        {
            try
            {
                // A null appID is stored as "WEB". A blank or whitespace userID is stored as
                // "System".
                if (appID == null)
                    appID = "WEB";

                // ObjectName is title-cased in the current culture, so "sample record" becomes
                // "Sample Record".
                AuditTrailDO auditData = new AuditTrailDO
                {
                    EventName = eventName.ToString(),
                    FunctionType = functionType.ToString(),
                    UserID = string.IsNullOrWhiteSpace(userID) ? "System" : userID,
                    IsException = isException,
                    Detail = detail,
                    ObjectID = objectID,
                    ObjectName = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(objectName),
                    AppID = appID
                };

                // _SaveAuditTrail logs and saves under _lock, so concurrent calls on this instance
                // write one at a time.
                lock (_lock)
                {
                    _SaveAuditTrail(auditData, functionType);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(string.Format("{0}-{1}", e.TargetSite, e.Message));
            }
        }
        /// <summary>
        /// Saves an audit trail entry that is not an exception.
        /// </summary>
        public void SaveAuditTrail(AuditTrailFunctionType functionType, AuditTrailEventName eventName, String userID, String objectID, String objectName, List<DetailInfoDTO> detail, string appID = null)
        {
            SaveAuditTrail(functionType, eventName, false, userID, objectID, objectName, detail, appID);
        }

        /// <summary>
        /// Saves a plain-text detail as a non-exception entry.
        /// </summary>
        public void SaveAuditTrail(AuditTrailFunctionType functionType, AuditTrailEventName eventName, String userID, String objectID, String objectName, String detail, string appID = null)
        {
            SaveAuditTrail(functionType, eventName, false, userID, objectID, objectName, detail, appID);
        }

        /// <summary>
        /// objectName must be non-null, since Equals is called on it before the string overload's
        /// try block.
        /// </summary>
        public void SaveAuditTrail(AuditTrailFunctionType functionType, AuditTrailEventName eventName, Boolean isException, String userID, String objectID, String objectName, List<DetailInfoDTO> detail, string appID = null)
        {
            string detailstring = string.Empty;
            bool hasSpecialChars = false;

            // For "DMSpecSheetUrl" (any case), a value containing "&" or "~" would break the
            // "&"/"~" packing. In that case the detail is stored as an empty string, so { "Url",
            // "a&b", "c" } saves no detail at all.
            if (objectName.Equals("DMSpecSheetUrl", StringComparison.OrdinalIgnoreCase))
            {
                hasSpecialChars = _CheckForSpecialCharacters(detail);
            }

            if (!hasSpecialChars)
            {
                detailstring = _ConstructDetailString(detail);
            }

            if (appID == null)
                appID = "WEB";


            SaveAuditTrail(functionType, eventName, isException, userID, objectID, objectName, detailstring, appID);
        }
        /// <summary>
        /// Converts the DTOs, then logs and marks each entry New before all of them are saved in
        /// one SaveChanges under _lock.
        /// </summary>
        public void SaveAuditTrail(IList<AuditTrailDTO> trails,string userId)
        {
            List<AuditTrailDO> auditTrailDOs= AuditTrailConverters.AuditTrailDTOsToDOs(trails,userId);
            List<BaseDO> saveData = new List<BaseDO>();

            foreach (AuditTrailDO auditData in auditTrailDOs)
            {
                saveData.Add(auditData);
                auditData.SetState(DOState.New);
                // Enum.Parse throws if an entry's FunctionType is not a member name of
                // AuditTrailFunctionType. That aborts the call before anything reaches the
                // database.
                AuditTrailFunctionType funcType = (AuditTrailFunctionType)Enum.Parse(typeof(AuditTrailFunctionType), auditData.FunctionType);
                _Log2File(auditData, funcType);
            }

            lock (_lock)
            {
                using (DataAccessor da = DataAccessor.GetInstance())
                {
                    da.SaveChanges(saveData);
                }
            }
        }

        public DetailInfoDTO ConstructDetailDTO(string propertyName, string oldValue, string newValue)
        {
            DetailInfoDTO dto = new DetailInfoDTO();
            dto.PropertyName = propertyName;
            dto.OldValue = oldValue;
            dto.NewValue = newValue;
            return dto;
        }

        /// <summary>
        /// A null old value counts as "", and a null new value never counts as a change. So (null,
        /// "") gives false, ("a", null) gives false and (null, "x") gives true.
        /// </summary>
        public bool HasUpdateOldToNew(string oldValue, string newValue)
        {
            //Fix defect #44742 the old null value is equal to empty string, in update operation need to double confirm
            oldValue = (oldValue==null)?"": oldValue;
            if (newValue!=null && newValue != oldValue)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A null old value counts as false, and a null new value never counts as a change. So
        /// (null, false) gives false and (true, null) gives false.
        /// </summary>
        public bool HasUpdateOldToNew(bool? oldValue, bool? newValue)
        {
            oldValue = (oldValue == null) ? false : oldValue;
            if (newValue != null && (newValue != oldValue))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reverses _ConstructDetailString. "Name&amp;O=a&amp;N=b~Flag" yields { Name, a, b } and {
        /// Flag, "", "" }. Each value is the text after the first "=" and before any second one, so
        /// "O=x=y" gives "x". Values are then HTML-encoded and escape-replaced.
        /// </summary>
        public List<DetailInfoDTO> CreateDetailList(string detailString)
        {
            List<DetailInfoDTO> dtoList = new List<DetailInfoDTO>();
            if (string.IsNullOrEmpty(detailString))
                return dtoList;
            string[] elementList = detailString.Split('~');
            foreach (string element in elementList)
            {
                string[] strList = element.Split('&');
                // Query dml element by name
                if (strList.Length < 3)
                {
                    // Parts with fewer than three "&" sections keep only the property name. A
                    // value in a second section is dropped.
                    dtoList.Add(new DetailInfoDTO { PropertyName=strList[0], OldValue="", NewValue=""});
                } else {
                    // Update, Submit, Approval
                    DetailInfoDTO dto = new DetailInfoDTO
                    {
                        PropertyName = strList[0],
                        //HIGH-205: Injection Flaw - Server Generated
                        //Replace the non complied escape characters
                        //e.g. "&quot;", "\&quot;","\\&quot;","\'\'" into '\\"' or '""'
                        OldValue = TestCommonUtils.ReplaceEscapeChar(HTMLTagEncoder.Encode(strList[1].Split('=').ElementAtOrDefault(1) ?? string.Empty)),
                        NewValue = TestCommonUtils.ReplaceEscapeChar(HTMLTagEncoder.Encode(strList[2].Split('=').ElementAtOrDefault(1) ?? string.Empty))
                    };
                    dtoList.Add(dto);
                }
             }
            return dtoList;
        }

        /// <summary>
        /// Saves under Device_COMPONENT, overwriting auditData.FunctionType. It does not take
        /// _lock.
        /// </summary>
        public void SaveDeviceAuditTrail(AuditTrailDO auditData)
        {
            AuditTrailFunctionType funcType = AuditTrailFunctionType.Device_COMPONENT;
            _SaveAuditTrail(auditData, funcType);
        }

        /// <summary>
        /// An empty funcType matches every function type, and the third argument of String.Compare
        /// requests a case-insensitive match. A missing start or end widens the range to
        /// DateTime.MinValue or DateTime.MaxValue, and both ends are inclusive.
        /// </summary>
        public List<AuditTrailDO> LoadAllAuditTrail(string funcType, DateTime? start, DateTime? end)
        {
            if (!start.HasValue)
                start = DateTime.MinValue;
            if (!end.HasValue)
                end = DateTime.MaxValue;

            DataAccessor ac = new DataAccessor();

            IQueryable<AuditTrailDO> result = ac.LoadQuery<AuditTrailDO>().Where(a =>
                                              (String.Compare(a.FunctionType, funcType, true) == 0 || funcType == "") &&
                                              (a.CreateTime >= start && a.CreateTime <= end));
              
            return result.ToList<AuditTrailDO>();
        }

        /// <summary>
        /// Logs first, then overwrites FunctionType with funcType and saves the entry as New. It
        /// does not take _lock.
        /// </summary>
        public void SaveAuditTrail(AuditTrailDO auditData, AuditTrailFunctionType funcType)
        {

            _Log2File(auditData, funcType);

            string funcTypeStr = funcType.ToString();
            auditData.FunctionType = funcTypeStr;
            DataAccessor da = DataAccessor.GetInstance();


            auditData.SetState(DOState.New);
            da.SaveChanges(auditData);



        }

        /// <summary>
        /// Writes the error to the log at info level, then saves an Error audit entry under user
        /// "Error/Exception" with no AppID. innerExceptionMsg must be non-null, since both
        /// ExtractInnerMsg and the Length check read it. With DBDown set, only the log line is
        /// written.
        /// </summary>
        public static void DispatchError(string errorMsg, string funcType, string actionString, string innerExceptionMsg, bool DBDown = false)
        {
            string detail = string.Format("ErrorMsg:{0}\t funcType:{1}\tActionEvent:{2}\t innerMsg:{3}",
               errorMsg, funcType, actionString, ExtractInnerMsg(innerExceptionMsg)).ToString();
            LogMgr.Instance.LogInfo("Error", detail);

            DataAccessor da = new DataAccessor();
            ExceptionDO exceptionData = new ExceptionDO
            {
                Name = errorMsg,
                Annotation = innerExceptionMsg
            };
            // Annotations longer than 1000 characters are cut to their first 999. For example,
            // 1500 characters become 999, while exactly 1000 are kept.
            if (exceptionData.Annotation.Length > 1000)
                exceptionData.Annotation = exceptionData.Annotation.Substring(0, 999);

            exceptionData.SetState(DOState.New);

            
            AuditTrailDO auditData = new AuditTrailDO
            {
                IsException = true,
                Detail = errorMsg,
                EventName = AuditTrailEventName.Error.ToString(),
                FunctionType = funcType,
                Exception = exceptionData,
                ObjectID = null,
                ObjectName = "System Runtime",
                UserID = "Error/Exception"
            };

            
            auditData.SetState(DOState.New);
            
            if (!DBDown)
            {                
                da.SaveChanges(auditData);
            } 
        }
        /// <summary>
        /// Same as DispatchError, except that it logs at error level, takes AppID from AppConfigMgr
        /// and stores the user as "System".
        /// </summary>
        public static void DispatchErrorNew(string errorMsg, string funcType, string actionString, string innerExceptionMsg, bool DBDown = false)
        {
            string detail = string.Format("ErrorMsg:{0}\t funcType:{1}\tActionEvent:{2}\t innerMsg:{3}",
               errorMsg, funcType, actionString, ExtractInnerMsg(innerExceptionMsg)).ToString();
            LogMgr.Instance.LogError(detail);

            DataAccessor da = new DataAccessor();
            ExceptionDO exceptionData = new ExceptionDO
            {
                Name = errorMsg,
                Annotation = innerExceptionMsg
            };
            if (exceptionData.Annotation.Length > 1000)
                exceptionData.Annotation = exceptionData.Annotation.Substring(0, 999);

            exceptionData.SetState(DOState.New);



            AuditTrailDO auditData = new AuditTrailDO
            {
                AppID = AppConfigMgr.Instance.AppCode,
                IsException = true,
                Detail = errorMsg,
                EventName = AuditTrailEventName.Error.ToString(),
                FunctionType = funcType,
                Exception = exceptionData,
                ObjectID = null,
                ObjectName = "System Runtime",
                UserID = "System"
            };


            auditData.SetState(DOState.New);

            if (!DBDown)
            {
                da.SaveChanges(auditData);
            }
        }


        /// <summary>
        /// Returns the text between the last "&gt;" before the first "\r" and that "\r". For "A
        /// ---&gt; B\r\nC", startNum is 6 and endNum is 8, so " B" is returned. If either marker is
        /// missing, the input is returned unchanged.
        /// </summary>
        public static string ExtractInnerMsg(string allInnerString)
        {
            int startNum = -1, endNum = -1;
            char[] c = allInnerString.ToCharArray();
            for (int i = 0; i < c.Length; i++)
            {
                if (c[i] == '>')
                    startNum = i + 1;
                if (c[i] == '\r')
                {
                    endNum = i;
                    break;
                }
            }

            if (startNum != -1 && endNum != -1)
                return allInnerString.Substring(startNum, endNum - startNum);
            else
                return allInnerString;
        }

        /// <summary>
        /// Builds "Name&amp;O=old&amp;N=new" for each entry and joins them with "~", with no
        /// separator after the last one. Non-empty values first go through ReplaceSpecialChar,
        /// while null values add nothing. So { Flag, null, "x" } gives "Flag&amp;O=&amp;N="
        /// followed by the replaced "x". An empty list gives "".
        /// </summary>
        private string _ConstructDetailString(List<DetailInfoDTO> detail)
        {
            string detailstring = "";
            for (int i = 0; i < detail.Count(); i++)
            {

                detailstring += detail[i].PropertyName + "&O=" + ((!string.IsNullOrEmpty(detail[i].OldValue))
                                                                            ? TestCommonUtils.ReplaceSpecialChar(detail[i].OldValue)
                                                                            : detail[i].OldValue)
                            + "&N=" + ((!string.IsNullOrEmpty(detail[i].NewValue))
                                       ? TestCommonUtils.ReplaceSpecialChar(detail[i].NewValue)
                                       : detail[i].NewValue);


                if (i != detail.Count() - 1)
                    detailstring += "~";
            }

            return detailstring;
        }
        /// <summary>
        /// Returns true at the first entry whose old or new value contains "&amp;" or "~". Null
        /// values are skipped.
        /// </summary>
        private bool _CheckForSpecialCharacters(List<DetailInfoDTO> detail)
        {
            char[] specialChars = "&~".ToCharArray();
            bool hasSpecialChars = default(bool);

            for (int i = 0; i < detail.Count(); i++)
            {
                int oldValueIndex = (detail[i].OldValue == null) ? -1 : detail[i].OldValue.IndexOfAny(specialChars);
                int newValueIndex = (detail[i].NewValue == null) ? -1 : detail[i].NewValue.IndexOfAny(specialChars);

                if (oldValueIndex > -1 || newValueIndex > -1)
                {
                    hasSpecialChars = true;
                    break;
                }
            }

            return hasSpecialChars;
        }
        /// <summary>
        /// Gets its accessor from DataAccessor.GetInstance and disposes it when the save ends. The
        /// string-detail SaveAuditTrail calls it under _lock.
        /// </summary>
        private void _SaveAuditTrail(AuditTrailDO auditData, AuditTrailFunctionType funcType)
        {
            _Log2File(auditData, funcType);

            string funcTypeStr = funcType.ToString();
            auditData.FunctionType = funcTypeStr;
            using (var da = DataAccessor.GetInstance())
            {
                auditData.SetState(DOState.New);
                da.SaveChanges(auditData);
            }
        }

        /// <summary>
        /// Logs each entry, sets its function type and marks it New, then saves all entries with
        /// one SaveChanges call.
        /// </summary>
        private void _SaveAuditTrail(List<AuditTrailDO> auditData, AuditTrailFunctionType funcType)
        {
            string funcTypeStr = funcType.ToString();
            List<BaseDO> doList = new List<BaseDO>(auditData.Count);
            
            foreach (var data in auditData )
            {

                _Log2File(data, funcType);
                data.FunctionType = funcType.ToString();
                doList.Add(data);
                data.SetState(DOState.New);
            }

            using (var da = DataAccessor.GetInstance())
            {
                da.SaveChanges(doList);
            }
        }

        /// <summary>
        /// Writes "funcType:detail" at info level without taking a lock. For example, a
        /// Device_COMPONENT entry with detail "x" logs "Device_COMPONENT:x".
        /// </summary>
        private void _Log2File(AuditTrailDO auditData, AuditTrailFunctionType funcType)
        {
            string detail = funcType.ToString() + ":" + auditData.Detail;

            LogMgr.Instance.LogInfo("info", detail);

        }

        /// <summary>
        /// Uses the same "funcType:detail" format as _Log2File, but writes while holding _logLock.
        /// </summary>
        public void Log2File(string detail, AuditTrailFunctionType funcType)
        {
            lock (_logLock)
            {

                string newDetail = funcType.ToString() + ":" + detail;

                LogMgr.Instance.LogInfo("info", newDetail);
            }

        }
        
    }
}

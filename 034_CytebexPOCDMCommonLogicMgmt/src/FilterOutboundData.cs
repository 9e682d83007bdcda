/*
 * Builds arrays of DataElement entries, each an ID or Key plus a display Label, that supply the
 * choices for filter lists. Most methods follow one pattern: open a new DataAccessor, load one
 * entity set with OverwriteChanges, narrow it, map each row to a DataElement, dispose the accessor
 * and return. The shared helpers _Convert2DataElements and _Convert2DataElementsByName turn BaseDO
 * lists into label-sorted elements, and can localize the labels through LabelMgr. The static
 * _FunctionTypes table is the only state kept between calls, and
 * GetAuditTrailFunctionTypeDataElements narrows it and writes it back. Two location methods limit
 * facilities to the current user's assignments unless that user is the admin key or unknown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.UserManagement;
using System.Data.Objects;
using Cytebex.POC.Shared.CryptMgnt;
using System.Web.Security;
namespace Cytebex.POC.DM.CommonLogicMgmt
{
    /// <summary>
    /// Static provider of filter choice lists; no instance state is used, so every member is called
    /// through the type.
    /// </summary>
    public class FilterOutboundData
    {
        /// <summary>
        /// Static table pairing each audit trail function key (the enum name as a string) with its
        /// report label; GetAuditTrailFunctionTypeDataElements reads it and replaces it with a
        /// filtered copy on every call, so the two profile entries only exist until that method
        /// first runs.
        /// </summary>
        private static DataElement[] _FunctionTypes = new DataElement[] { new DataElement() { Key = AuditTrailFunctionType.PatientTest.ToString(), Label = ReportLabelConstants.FuncTypePatientTest },
            new DataElement() { Key = AuditTrailFunctionType.QC.ToString(), Label = ReportLabelConstants.FuncTypeQC },
            new DataElement() { Key = AuditTrailFunctionType.Operator.ToString(), Label = ReportLabelConstants.FuncTypeOperator },
            new DataElement() { Key = AuditTrailFunctionType.Device.ToString(), Label = ReportLabelConstants.FuncTypeDevice },
            new DataElement() { Key = AuditTrailFunctionType.SysConfig.ToString(), Label = ReportLabelConstants.FuncTypeSystemConfig },
            new DataElement() { Key = AuditTrailFunctionType.Label.ToString(), Label = ReportLabelConstants.FuncTypeLabel },
            new DataElement() { Key = AuditTrailFunctionType.Inventory_ControlLot.ToString(), Label = ReportLabelConstants.FuncTypeInventory_ControlLot },
            new DataElement() { Key = AuditTrailFunctionType.TestRecord.ToString(), Label = ReportLabelConstants.FuncTypeTestRecord },
            new DataElement() { Key = AuditTrailFunctionType.PatientADT.ToString(), Label = ReportLabelConstants.FuncTypePatientADT },
            new DataElement() { Key = AuditTrailFunctionType.Location.ToString(), Label = ReportLabelConstants.FuncTypeLocation },
            new DataElement() {Key = AuditTrailFunctionType.DE.ToString(), Label = ReportLabelConstants.FuncTypeiStatDE},
            new DataElement() { Key = AuditTrailFunctionType.Reports.ToString(), Label = ReportLabelConstants.FuncTypeReports },
            new DataElement() { Key = AuditTrailFunctionType.User.ToString(), Label = ReportLabelConstants.FuncTypeUser },
            new DataElement() { Key = AuditTrailFunctionType.Connectivity.ToString(), Label = ReportLabelConstants.FuncTypeConnectivity },
            new DataElement() { Key = AuditTrailFunctionType.Backup.ToString(), Label = ReportLabelConstants.FuncTypeBackup },
            new DataElement() { Key = AuditTrailFunctionType.ClientError.ToString(), Label = ReportLabelConstants.FuncTypeClientError },
            new DataElement() { Key = AuditTrailFunctionType.Restore.ToString(), Label = ReportLabelConstants.FuncTypeRestore },
            new DataElement() { Key = AuditTrailFunctionType.CompetencyCriteria.ToString(), Label = ReportLabelConstants.FuncTypeCompetencyCriteria },
            new DataElement() { Key = AuditTrailFunctionType.CompetencyProfile.ToString(), Label = ReportLabelConstants.FuncTypeCompetencyProfile },
            new DataElement() { Key = AuditTrailFunctionType.CompetencyTracker.ToString(), Label = ReportLabelConstants.FuncTypeCompetencyTracker },
            new DataElement() { Key = AuditTrailFunctionType.Device_ProfileCategory.ToString(), Label = ReportLabelConstants.FuncTypeDevice_ProfileCategory },
            new DataElement() { Key = AuditTrailFunctionType.Device_ProfileMgmt.ToString(), Label = ReportLabelConstants.FuncTypeDevice_ProfileMgmt } };

        #region Qc Alert Filter
        /// <summary>
        /// Returns the Alert filter definition from a new QCRecordFilterDef, preset to the first
        /// active QC flag.
        /// </summary>
        public static FilterDO GetFailedQCFilter()
        {
            QCRecordFilterDef filter = new QCRecordFilterDef();
            FilterDO fdo = filter.Alert;
            // GetQCFlagDataElements sorts by label, so the chosen flag is the alphabetically first
            // active QC flag, not the lowest ID; with no active QC flags, First() throws
            // InvalidOperationException.
            DataElement[] dataElements = GetQCFlagDataElements();
            // The ?? guards only a null ID on an existing element, turning it into an empty item
            // value.
            fdo.ItemValues = dataElements.First().ID ?? "";
            return fdo;
        }
        #endregion Qc Alert Filter

        #region Operator Filter

        /// <summary>
        /// Operator filter ui data bind value
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetOperatorDataElements()
        {
            // Running write index into retVal; slot 0 is taken by the blank-name entry before the
            // loop starts.
            int i = 0;
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();
            // One extra slot for the blank-name entry, so the array can hold every operator plus
            // it even though some operators are skipped.
            DataElement[] retVal = new DataElement[rawData.Count + 1];
            // ID "0" marks the entry for records with no operator name; it is sorted with the rest
            // by label, so it is not guaranteed to stay first.
            retVal[i++] = new DataElement() { ID = "0", Label = FilterConstants.Opr_BlankName_Label };
            foreach (BaseDO item in rawData)
            {
                OperatorDO tmp = (OperatorDO)item;
                // Operators missing a first or last name get no entry, leaving trailing null slots
                // that are removed below.
                if (!string.IsNullOrEmpty(tmp.FirstName) && !string.IsNullOrEmpty(tmp.LastName))
                {
                    // The middle name is always joined with spaces, so an empty middle name gives
                    // a double space, e.g. "Ann  Lee".
                    retVal[i++] = new DataElement()
                    {
                        ID = tmp.ID + "",
                        Label = tmp.FirstName + " " + tmp.MiddleName + " " + tmp.LastName
                    };
                }
            }
            // Drops the unused null slots from skipped operators and orders the rest by label
            // using default string ordering.
            retVal = retVal.Where(c => c != null).OrderBy(c => c.Label).ToArray();
            dataAccessor.Dispose();
            return retVal;
        }
        #endregion Operator Filter

        #region Location filter

        /// <summary>
        /// Lists locations whose location type is named "Dept", sorted by label with
        /// DataElementComparerLabelAsc.
        /// </summary>
        public static DataElement[] GetWorkLocationAtDept()
        {
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
            // The type name test sits in the query, so filtering happens before rows are
            // materialized.
            List<BaseDO> rawData = query.Where(c => c.LocationType.Name == "Dept").ToList<BaseDO>();
            // Array sized exactly to the result; i starts at -1 because ++i pre-increments before
            // the first write into slot 0.
            DataElement[] retVal = new DataElement[rawData.Count];
            int i = -1;
            foreach (BaseDO item in rawData)
            {
                LocationDO tmp = (LocationDO)item;
                retVal[++i] = new DataElement()
                {
                    ID = tmp.ID + "",
                    Label = tmp.Name
                };
            }
            // Sorting happens before the accessor is disposed, but the elements already hold
            // copied strings, so the order of the two calls does not affect the result.
            Array.Sort<DataElement>(retVal, new DataElementComparerLabelAsc());
            dataAccessor.Dispose();
            return retVal;
        }

        #endregion Location filter

        #region DMSystemLabel filter

        /// <summary>
        /// Lists labels with the database ID as ID and the text passed through
        /// DMSysLabelConstants.OutputLabelText as Label.
        /// </summary>
        public static DataElement[] GetLabelDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<LabelUIDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();

            DataElement[] retVal = new DataElement[rawData.Count];
            int i = -1;
            foreach (BaseDO item in rawData)
            {
                LabelUIDO temp = (LabelUIDO)item;
                retVal[++i] = new DataElement()
                {
                    ID = temp.ID.ToString(),
                    Label = DMSysLabelConstants.OutputLabelText(temp.Text)
                };
            }
            // Sorted on the output text rather than on the raw stored text, so the order matches
            // what is displayed.
            Array.Sort<DataElement>(retVal, new DataElementComparerLabelAsc());
            dataAccessor.Dispose();
            return retVal;
        }

        #endregion DMSystemLabel filter

        #region QCFileDef filter

        /// <summary>
        /// Lists every cartridge lot with its ID and lot number, sorted by lot number label.
        /// </summary>
        public static DataElement[] GetCartridgeLotDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();

            DataElement[] retVal = new DataElement[rawData.Count];
            int i = -1;
            foreach (BaseDO item in rawData)
            {
                CartridgeLotDO temp = (CartridgeLotDO)item;
                retVal[++i] = new DataElement()
                {
                    ID = temp.ID.ToString(),
                    Label = temp.LotNum
                };
            }
            dataAccessor.Dispose();
            Array.Sort<DataElement>(retVal, new DataElementComparerLabelAsc());
            return retVal;
        }

        #endregion QCFileDef filter

        #region QCFileDef filter By Name

        /// <summary>
        /// Lists every QCFileDef by ID and Name; unlike the neighbouring methods, no sort is
        /// applied, so the order is whatever the query returns.
        /// </summary>
        public static DataElement[] GetControlLotDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();

            DataElement[] retVal = new DataElement[rawData.Count];
            int i = -1;
            foreach (BaseDO item in rawData)
            {
                QCFileDefDO temp = (QCFileDefDO)item;
                retVal[++i] = new DataElement()
                {
                    ID = temp.ID.ToString(),
                    Label = temp.Name
                };
            }
            dataAccessor.Dispose();
            return retVal;
        }
        #endregion QCFileDef filter By Name

        #region QCCLookup filter By Name
        /// <summary>
        /// Uses the quality code itself as both ID and Label, so filter values match on the code
        /// rather than on a row ID; the result is unsorted.
        /// </summary>
        public static DataElement[] GetQualityCodeDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<QCCLookupDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();

            DataElement[] retVal = new DataElement[rawData.Count];
            int i = -1;
            foreach (BaseDO item in rawData)
            {
                QCCLookupDO temp = (QCCLookupDO)item;
                retVal[++i] = new DataElement()
                {
                    ID = temp.QCCCode.ToString(),
                    Label = temp.QCCCode.ToString()
                };
            }
            dataAccessor.Dispose();
            return retVal;
        }
        #endregion QCCLookup filter By Name

        #region TestTransferStatus filter

        /// <summary>
        /// Returns the fixed transfer status list from TestRecordConstants as an array; no database
        /// access.
        /// </summary>
        public static DataElement[] GetLISStatusDataElements()
        {
            return TestRecordConstants.TestTransferStatus.ToArray<DataElement>();
        }

        #endregion TestTransferStatus filter

        #region FunctionType filter

        /// <summary>
        /// Takes the predefined function types and removes the two entries keyed "LeveyJennings"
        /// and "Linearity".
        /// </summary>
        public static DataElement[] GetFunctionTypeDataElements()
        {
            DataElement[] retVal = FunctionTypeDef.FunctionTypes.ToArray<DataElement>();

            retVal = retVal.Where(c => c.Key != "LeveyJennings" && c.Key != "Linearity").ToArray();
            return retVal;
        }

        #endregion FunctionType filter

        #region AuditTrailFunctionType Filter
        /// <summary>
        /// Removes the Device_ProfileCategory and Device_ProfileMgmt entries and stores the result
        /// back into _FunctionTypes, so later calls filter the already reduced table; the returned
        /// copy is ordered by label while the stored table keeps its declared order.
        /// </summary>
        public static DataElement[] GetAuditTrailFunctionTypeDataElements()
        {
            _FunctionTypes = _FunctionTypes.Where(c => c.Key != AuditTrailFunctionType.Device_ProfileCategory.ToString() && c.Key != AuditTrailFunctionType.Device_ProfileMgmt.ToString()).ToArray();
            return _FunctionTypes.OrderBy(c => c.Label).ToArray();
        }

        #endregion AuditTrailFunctionType Filter

        #region LoginUserName

        /// <summary>
        /// get login UserName which are not manager, operator.
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetLoginUserDataElements()
        {
            // UserName is used as both Key and Label, so the filter value is the login name and
            // the list keeps the order of the membership collection.
            List<DataElement> result = new List<DataElement>();
            
            UserManager userManager = new UserManager();

            // Which users are included is decided entirely by UserManager.LoadAllDMUsers; no
            // further filtering happens here.
            MembershipUserCollection userList = userManager.LoadAllDMUsers();
            DataElement element;

            foreach (MembershipUser user in userList)
            {

                element = new DataElement();
                element.Key = user.UserName;
                element.Label = user.UserName;
                result.Add(element);
                

            }

            return result.ToArray();
        }

        #endregion LoginUserName

        #region ReportViewName
        /// <summary>
        /// Lists the names of report views whose ViewType is "AdhocView", with the name as both Key
        /// and Label.
        /// </summary>
        public static DataElement[] GetReportViewNameDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<ReportViewDO>(MergeOption.OverwriteChanges);

            List<BaseDO> rawData = query.Where(c => c.ViewType == "AdhocView").ToList<BaseDO>();
            // Holds the previous row's name so that a repeat of it can be skipped.
            string tmpName = "";
            List<DataElement> result = new List<DataElement>(rawData.Count);
            foreach (ReportViewDO item in rawData)
            {
                // Only repeats that arrive back to back are skipped, and the query has no
                // ordering; for rows named A, A, B, A the result is A, B, A.
                if (item.Name != tmpName)
                {
                    result.Add(new DataElement() { Key = item.Name, Label = item.Name });
                }
                tmpName = item.Name;
            }
            dataAccessor.Dispose();
            return result.ToArray();
        }
        #endregion

        #region Device

        /// <summary>
        /// Returns distinct device serial numbers with the serial as both Key and Label; Distinct
        /// runs in the query, so repeated serials across devices collapse to one.
        /// </summary>
        public static DataElement[] GetDeviceSerialNumDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<string> rawData = dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Select(c => c.SerialID).Distinct().ToList();

            List<DataElement> result = new List<DataElement>(rawData.Count);
            foreach (var item in rawData)
            {
                // Skips null or empty serials and also the literal text "null", which is treated
                // here like a missing value.
                if (!string.IsNullOrEmpty(item) && item != "null")
                {
                    result.Add(new DataElement() { Key = item, Label = item });
                }
            }
            dataAccessor.Dispose();
            return result.ToArray();
        }

        #endregion

        #region Devicemodel

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetDeviceModelDataElements()
        {
            // Returns active device models except the one named "i-STATDL", labelled by
            // Description or Name through _Convert2DataElements without localization.
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            //exclude i-STATDL
            List<BaseDO> rawData = query.Where(c => c.Name != "i-STATDL" && c.Active == true).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, false);
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns>Active is true</returns>
        public static DataElement[] GetDeviceModelDataElements4DeviceUI()
        {
            // Same as the general device model list but keeps "i-STATDL"; only the Active flag
            // filters.
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, false);
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetDeviceModelDataElements4DeviceUI4Reports()
        {
            // Same filter as GetDeviceModelDataElements with the two conditions in reverse order;
            // the results are identical.
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            List<BaseDO> rawData = query.Where(c => c.Active == true && c.Name != "i-STATDL").ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, false);
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns>Active && SupportConfig is true</returns>
        public static DataElement[] GetDeviceModelDataElements4ProfileUI()
        {
            // Keeps models that are both active and flagged SupportConfig.
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true && c.SupportConfig == true).ToList<BaseDO>();
            dataAccessor.Dispose();
            // The helper already sorts with DataElementComparerLabelAsc; this OrderBy re-sorts
            // with default string ordering, which decides which entry comes first.
            List<DataElement> result = _Convert2DataElements(rawData, false).OrderBy(c => c.Label).ToList();
            // Marks the first model after sorting as the default selection; an empty list stays
            // without a default.
            if (result.Count() > 0)
            {
                result.FirstOrDefault().IsDefault = true;
            }
            return result.ToArray();
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetDeviceModelDataElements4DeviceEvents()
        {
            // Returns only active models named "Pegasus", so the list has one entry per matching
            // row and can be empty.
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            List<BaseDO> rawData = query.Where(c => c.Active == true && c.Name == "Pegasus").ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, false);
        }

        #endregion

        #region Device

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetDeviceDataElements(long parentID)
        {
            // Lists devices by serial number with the device ID as ID; a negative parentID means
            // every device, otherwise only devices of that device model ID.
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            if (parentID < 0)
            {
                rawData = dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();
            }
            else
            {
                // Any parentID of zero or more applies the model filter, so 0 returns only devices
                // whose model ID is 0.
                rawData = dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.DeviceModel.ID == parentID).ToList<BaseDO>();
            }

            List<DataElement> result = new List<DataElement>();
            foreach (var item in rawData)
            {
                DeviceDO itemTemp = (DeviceDO)item;
                // Devices with no serial, an empty serial or the text "null" are left out;
                // duplicate serials on different devices each keep their own entry.
                if (!string.IsNullOrEmpty(itemTemp.SerialID) && itemTemp.SerialID != "null")
                {
                    result.Add(new DataElement()
                    {
                        ID = item.ID.ToString(),
                        Label = itemTemp.SerialID
                    });
                }
            }
            dataAccessor.Dispose();
            // Sorted by serial label; the accessor is disposed before sorting since only copied
            // values remain.
            return result.OrderBy(c => c.Label).ToArray();
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns>Active is true</returns>
        public static DataElement[] GetDeviceActiveDataElements()
        {
            // Same mapping as GetDeviceDataElements with no model filter but only devices whose
            // Active is true.
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            rawData = dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true).ToList<BaseDO>();

            List<DataElement> result = new List<DataElement>();
            foreach (var item in rawData)
            {
                DeviceDO itemTemp = (DeviceDO)item;
                if (!string.IsNullOrEmpty(itemTemp.SerialID) && itemTemp.SerialID != "null")
                {
                    result.Add(new DataElement()
                    {
                        ID = item.ID.ToString(),
                        Label = itemTemp.SerialID
                    });
                }
            }
            dataAccessor.Dispose();
            return result.OrderBy(c => c.Label).ToArray();
        }

        #endregion

        #region DeviceEvents

        /// <summary>
        /// Returns each distinct device event type string as both ID and Label, in query order.
        /// </summary>
        public static DataElement[] GetDeviceEventsDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<string> rawData = dataAccessor.LoadQuery<DeviceEventDO>(MergeOption.OverwriteChanges).Select(c => c.EventType).Distinct().ToList();

            List<DataElement> result = new List<DataElement>();
            foreach (var item in rawData)
            {
                // No empty-value check is made here, so a null or empty event type becomes an
                // entry with that value.
                result.Add(new DataElement()
                {
                    ID = item,
                    Label = item
                });
            }
            dataAccessor.Dispose();
            return result.ToArray();
        }
        #endregion

        #region CartridgeType

        /// <summary>
        /// Lists active cartridge types; the query orders by the stored Name before any
        /// localization.
        /// </summary>
        public static DataElement[] GetCartridgeTypeDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true);
            List<BaseDO> rawData = query.OrderBy(x => x.Name).ToList<BaseDO>();

            List<DataElement> result = new List<DataElement>();
            foreach (var itemCur in rawData)
            {
                CartridgeTypeDO item = (CartridgeTypeDO)itemCur;

                // Types flagged LocalizeName show the runtime label looked up by their Name;
                // others show Name as stored. Because ordering used the stored names, localized
                // labels may not be alphabetical.
                if (item.LocalizeName == true)
                {
                    result.Add(new DataElement() { ID = item.ID.ToString(), Label = LabelMgr.GetRuntimeLabel(item.Name) });
                }
                else
                {
                    result.Add(new DataElement() { ID = item.ID.ToString(), Label = item.Name });
                }
            }

            dataAccessor.Dispose();
            return result.ToArray();
        }
        #endregion CartridgeType

        #region Analyte

        /// <summary>
        /// Only analytes whose Name is exactly "GLU" are loaded, so the list normally holds zero or
        /// one entry per matching row.
        /// </summary>
        public static DataElement[] GetAnalyteDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges).Where(x=> x.Name=="GLU").OrderBy(x => x.Name).ToList<BaseDO>();

            List<DataElement> result = new List<DataElement>();
            foreach (var item in rawData)
            {
                result.Add(new DataElement() { ID = item.ID.ToString(), Label = item.Name });
            }

            dataAccessor.Dispose();
            return result.ToArray();
        }
        #endregion Analyte

        #region CartridgeTypeWithAll

        /// <summary>
        /// Like GetCartridgeTypeDataElements but excludes the type named "Simulator" and puts an
        /// "All" entry first.
        /// </summary>
        public static DataElement[] GetCartridgeTypeWithAllDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<CartridgeTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true && c.Name != "Simulator");
            List<BaseDO> rawData = query.OrderBy(x => x.Name).ToList<BaseDO>();

            List<DataElement> result = new List<DataElement>();
            // The "All" entry uses the text "All" as its ID, so consumers can tell it apart from
            // numeric type IDs.
            result.Add(new DataElement() { ID = "All", Label = FilterLabelConstant.All });
            foreach (var itemCur in rawData)
            {
                CartridgeTypeDO item = (CartridgeTypeDO)itemCur;

                if (item.LocalizeName == true)
                {
                    result.Add(new DataElement() { ID = item.ID.ToString(), Label = LabelMgr.GetRuntimeLabel(item.Name) });
                }
                else
                {
                    result.Add(new DataElement() { ID = item.ID.ToString(), Label = item.Name });
                }
            }

            dataAccessor.Dispose();
            return result.ToArray();
        }
        #endregion

        #region Role

        /// <summary>
        /// Lists every role with localized labels, using Description when present and Name
        /// otherwise.
        /// </summary>
        public static DataElement[] GetRoleDataElement()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = dataAccessor.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();

            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, true);
        }

        #endregion

        #region PatientTestStatus

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetPatientTestFlagDataElements()
        {
            // Lists active flags whose VisibleType is "Record", localized and sorted, then puts an
            // all-alerts entry ahead of them.
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            var query = dataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges);
            rawData = query.Where(c => c.Active == true && c.VisibleType == "Record").ToList<BaseDO>();

            List<DataElement> result = _Convert2DataElements(rawData, true).ToList();
            // Inserting at index 0 after the sort keeps the all-alerts entry first; its ID "100"
            // is a fixed value that callers match on.
            result.Insert(0, new DataElement() { ID = "100", Label = FilterConstants.Flag_Record_All_Alert_label });
            dataAccessor.Dispose();
            return result.ToArray();
        }

        /// <summary>
        /// Lists test types except those named "PATIENT" or "UNKNOWN"; rows are kept unless Active
        /// is exactly false.
        /// </summary>
        public static DataElement[] GetQCTestTypeDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            var query = dataAccessor.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges);
            rawData = query.Where(c => c.Name != "PATIENT" && c.Name != "UNKNOWN" && c.Active != false).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, true);
        }
        
        /// <summary>
        /// Same as GetQCTestTypeDataElements but includes "PATIENT", excluding only "UNKNOWN".
        /// </summary>
        public static DataElement[] GetAllTestTypeDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            var query = dataAccessor.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges);
            rawData = query.Where(c => c.Active != false && c.Name != "UNKNOWN").ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, true);
        }

        /// <summary>
        /// Lists ADT location names of facilities, sorted by label; the facilities shown depend on
        /// who is logged in.
        /// </summary>
        public static DataElement[] GetPatientADTFacilityNameElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<LocationDO> rawData = new List<LocationDO>();

            UserManager userManager = new UserManager();
            var userID = userManager.GetCurrentLoginUserID();
            // With no current user ID or the admin key, every facility except "Unassigned" that
            // has an ADT location name is offered.
            if (userID == null || userID == SecurityConstant.User_Admin_Key)
            {
                var query = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
                // Facilities with a null or empty ADTLocationName are excluded because that name
                // becomes both the ID and the Label.
                rawData = query.Where(c => c.LocationType.Name == "Facility" && c.Name != "Unassigned"
                    && !string.IsNullOrEmpty(c.ADTLocationName)).ToList();
            }
            else
            {
                rawData = new List<LocationDO>();
                var query = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
                // Loads all candidate facilities once, then matches them in memory against the
                // user's assignments.
                List<LocationDO> facility = query.Where(c => c.LocationType.Name == "Facility" && c.Name != "Unassigned"
                    && !string.IsNullOrEmpty(c.ADTLocationName)).ToList();

                // Assignment rows for the current login; the order of these rows sets the pre-sort
                // order of the result.
                var userFacilitie = dataAccessor.LoadQuery<UserByFacilityDO>(MergeOption.OverwriteChanges).Where(c => c.LoginID == userID).ToList();
                foreach (var item in userFacilitie)
                {
                    // Assignments pointing to a facility outside the candidate set are ignored;
                    // two assignment rows for the same facility add it twice.
                    var assignedFacility = facility.Where(c => c.ID == item.FacilityPKID).FirstOrDefault();
                    if (assignedFacility != null)
                    {
                        rawData.Add(assignedFacility);
                    }
                }
            }

            // ID and Label are both the ADT location name, so the filter value is that name rather
            // than the facility row ID.
            List<DataElement> result = new List<DataElement>(rawData.Count);
            string adtLocationName = "";
            foreach (var item in rawData)
            {
                adtLocationName = item.ADTLocationName;
                result.Add(new DataElement()
                {
                    ID = adtLocationName,
                    Label = adtLocationName
                });
            }
            var retVal = result.ToArray();
            Array.Sort<DataElement>(retVal, new DataElementComparerLabelAsc());
            dataAccessor.Dispose();
            return retVal;
        }

        #endregion

        #region FlagType

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetQCFlagDataElements()
        {
            // Lists active flags whose FunctionType is "QC", localized and sorted by label;
            // GetFailedQCFilter relies on the first element of this order.
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            var query = dataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges);
            rawData = query.Where(c => c.Active == true && c.FunctionType == "QC").ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, true);
        }

        #endregion

        #region Configuration Status

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetConfigStatusDataElements()
        {
            // Lists every configuration status with localized labels, using Description when
            // present and Name otherwise.
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            rawData = dataAccessor.LoadQuery<ConfigStatusDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, true);
        }
        #endregion

        #region Private method

        /// <summary>
        /// Maps BaseDO rows to elements with the row ID as ID, preferring Description over Name for
        /// the label, then sorts by label with DataElementComparerLabelAsc.
        /// </summary>
        private static DataElement[] _Convert2DataElements(List<BaseDO> rawData, bool? NeedLocalize)
        {
            List<DataElement> retVal = new List<DataElement>(rawData.Count);
            string labelTmp = "";
            foreach (var item in rawData)
            {
                // A row with a null or empty Description falls back to Name, e.g. Description ""
                // and Name "ABC" gives "ABC".
                if (string.IsNullOrEmpty(item.Description))
                {
                    labelTmp = item.Name;
                }
                else
                {
                    labelTmp = item.Description;
                }
                retVal.Add(new DataElement()
                {
                    ID = item.ID.ToString(),
                    Label = NeedLocalize == true ? LabelMgr.GetRuntimeLabel(labelTmp) : labelTmp
                });
            }
            var resultItem = retVal.ToArray();
            // Sorting happens after localization, so the order follows the displayed text.
            Array.Sort<DataElement>(resultItem, new DataElementComparerLabelAsc());
            return resultItem;
        }

        /// <summary>
        /// Mirror of _Convert2DataElements that prefers Name and falls back to Description when
        /// Name is null or empty.
        /// </summary>
        private static DataElement[] _Convert2DataElementsByName(List<BaseDO> rawData, bool? NeedLocalize)
        {
            List<DataElement> retVal = new List<DataElement>(rawData.Count);
            string labelTmp = "";
            foreach (var item in rawData)
            {
                if (string.IsNullOrEmpty(item.Name))
                {
                    labelTmp = item.Description;
                }
                else
                {
                    labelTmp = item.Name;
                }
                retVal.Add(new DataElement()
                {
                    ID = item.ID.ToString(),
                    Label = NeedLocalize == true ? LabelMgr.GetRuntimeLabel(labelTmp) : labelTmp
                });
            }
            var resultItem = retVal.ToArray();
            Array.Sort<DataElement>(resultItem, new DataElementComparerLabelAsc());
            return resultItem;
        }

        
        #endregion

        #region Filter for Competency Criteria Management
        /// <summary>
        /// Lists competency criteria by Name; each criteria row is first copied into a ReferenceDO
        /// so it can go through the shared BaseDO mapper.
        /// </summary>
        internal static DataElement[] GetCriteriaNames()
        {
            var dataAccessor = new DataAccessor();
            var rawData = dataAccessor.LoadQuery<OCMCriteriaDO>(MergeOption.OverwriteChanges).ToList();
            // Projection runs after ToList, in memory, so CreateReferenceDo is not translated into
            // the database query.
            var transData = rawData.Select(k => CreateReferenceDo(k)).ToList<BaseDO>();

            dataAccessor.Dispose();
            return _Convert2DataElementsByName(transData, false);
        }

        /// <summary>
        /// Copies only ID, Name and Description, the three fields the mapper reads.
        /// </summary>
        private static ReferenceDO CreateReferenceDo(OCMCriteriaDO criteriaDO)
        {
            var retVal = new ReferenceDO();
            retVal.ID = criteriaDO.ID;
            retVal.Name = criteriaDO.Name;
            retVal.Description = criteriaDO.Description;
            return retVal;
        }

        /// <summary>
        /// Criteria categories for one device model ID, unlocalized and sorted by name.
        /// </summary>
        internal static DataElement[] GetCriteriaCategory(long deviceModelId)
        {
            var dataAccessor = new DataAccessor();
            var retVal = dataAccessor.LoadQuery<OCMCriteriaCategoryDO>(MergeOption.OverwriteChanges).Where(n => n.DeviceModel.ID == deviceModelId).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElementsByName(retVal, false);
        }

        /// <summary>
        /// Criteria subcategories for one device model ID, unlocalized and sorted by name.
        /// </summary>
        internal static DataElement[] GetCriteriaSubCategory(long deviceModelId)
        {
            var dataAccessor = new DataAccessor();
            var retVal = dataAccessor.LoadQuery<OCMCriteriaSubCategoryDO>(MergeOption.OverwriteChanges).Where(n => n.DeviceModel.ID == deviceModelId).ToList<BaseDO>();
            dataAccessor.Dispose();

            return _Convert2DataElementsByName(retVal, false);
        }

        /// <summary>
        /// The overload without a model ID keeps only active categories and localizes their labels.
        /// </summary>
        internal static DataElement[] GetCriteriaCategory()
        {
            var dataAccessor = new DataAccessor();
            var retVal = dataAccessor.LoadQuery<OCMCriteriaCategoryDO>(MergeOption.OverwriteChanges).Where(c => c.Active == true).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElementsByName(retVal, true);
        }

        /// <summary>
        /// The overload without a model ID loads every subcategory with no Active filter and
        /// localizes the labels.
        /// </summary>
        internal static DataElement[] GetCriteriaSubCategory()
        {
            var dataAccessor = new DataAccessor();
            var rawData = dataAccessor.LoadQuery<OCMCriteriaSubCategoryDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElementsByName(rawData, true);
        }

        /// <summary>
        /// Returns device models named "i-STAT500" and marks every returned element as the default.
        /// </summary>
        internal static DataElement[] GetDeviceModelDragonfly()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = null;
            rawData = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "i-STAT500").ToList<BaseDO>();
            dataAccessor.Dispose();
            List<DataElement> retVal = _Convert2DataElements(rawData, false).ToList();
            foreach (var deviceModel in retVal)
            {
                deviceModel.IsDefault = true;
            }
            return retVal.ToArray();
        }

        #endregion

        #region OCMProfile
        /// <summary>
        /// Lists OCM profiles by name, then appends the not-assigned entry from FilterConstants
        /// after sorting, so it always ends the list.
        /// </summary>
        internal static DataElement[] GetOCMProfileName()
        {
            var dataAccessor = new DataAccessor();
            var rawData = dataAccessor.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();
            dataAccessor.Dispose();
            List<DataElement> retVal = _Convert2DataElementsByName(rawData, false).ToList();
            retVal.Add(FilterConstants.OCM_Tracker_Notassigned);
            return retVal.ToArray();
        }

        /// <summary>
        /// Same profile list without the appended not-assigned entry.
        /// </summary>
        internal static DataElement[] GetOCMProfileNameOnly()
        {
            var dataAccessor = new DataAccessor();
            var rawData = dataAccessor.LoadQuery<OCMProfileDO>(MergeOption.OverwriteChanges).ToList<BaseDO>();
            dataAccessor.Dispose();
            List<DataElement> retVal = _Convert2DataElementsByName(rawData, false).ToList();
            return retVal.ToArray();

        }

        /// <summary>
        /// Lists tracking statuses with labels looked up from each row's RSKey, sorted by the
        /// localized label.
        /// </summary>
        public static DataElement[] GetRCMTrackingStatusDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<RCMTrackingStatusDO> rawData = dataAccessor.LoadQuery<RCMTrackingStatusDO>(MergeOption.OverwriteChanges).ToList();

            List<DataElement> result = new List<DataElement>(rawData.Count);
            foreach (var item in rawData)
            {
                result.Add(new DataElement()
                {
                    ID = item.ID.ToString(),
                    Label = LabelMgr.GetRuntimeLabel(item.RSKey)
                });
            }
            DataElement[] retVal = result.ToArray();
            Array.Sort<DataElement>(retVal, new DataElementComparerLabelAsc());
            dataAccessor.Dispose();
            return retVal;
        }

        #endregion

        #region Location

        /// <summary>
        /// Lists facilities by row ID and Name, scoped the same way as
        /// GetPatientADTFacilityNameElements but without requiring an ADT location name.
        /// </summary>
        public static DataElement[] GetUserByFacilitiesDataElements()
        {
            DataAccessor dataAccessor = new DataAccessor();
            List<BaseDO> rawData = new List<BaseDO>();

            UserManager userManager = new UserManager();
            var userID = userManager.GetCurrentLoginUserID();
            // No current user ID or the admin key sees every facility except "Unassigned"; any
            // other user sees only assigned facilities.
            if (userID == null || userID == SecurityConstant.User_Admin_Key)
            {
                var query = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
                rawData = query.Where(c => c.LocationType.Name == "Facility" && c.Name != "Unassigned").ToList<BaseDO>();
            }
            else
            {
                rawData = new List<BaseDO>();
                var query = dataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges);
                List<LocationDO> facility = query.Where(c => c.LocationType.Name == "Facility" && c.Name != "Unassigned").ToList();

                var userFacilitie = dataAccessor.LoadQuery<UserByFacilityDO>(MergeOption.OverwriteChanges).Where(c => c.LoginID == userID).ToList();
                foreach(var item in userFacilitie)
                {
                    // Assignments whose facility is not in the loaded set are ignored; duplicate
                    // assignment rows add the facility more than once.
                    var assignedFacility = facility.Where(c => c.ID == item.FacilityPKID).FirstOrDefault();
                    if (assignedFacility != null)
                    {
                        rawData.Add(assignedFacility);
                    }
                }
            }

            // Mapping uses the Name-first helper without localization and sorts by label.
            var retVal = _Convert2DataElementsByName(rawData, false);
            dataAccessor.Dispose();
            return retVal;
        }

        #endregion

        #region Device FPP

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetDeviceModelDataElementsFPP()
        {
            // Active device models named "Pegasus", in the same form as
            // GetDeviceModelDataElements4DeviceEvents.
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges);
            List<BaseDO> rawData = query.Where(c => c.Name == "Pegasus" && c.Active == true).ToList<BaseDO>();
            dataAccessor.Dispose();
            return _Convert2DataElements(rawData, false);
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetCartridgeLotDataElementsFPP()
        {
            // Lists active cartridge lots whose cartridge type is "CytebexGluStrip" on the
            // "Pegasus" model; ordering comes from the query by LotNum, and no further sort is
            // applied.
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<CartridgeLotDO>(MergeOption.OverwriteChanges);
            List<BaseDO> rawData = query.Where(c => c.CartridgeType.DeviceModel.Name == "Pegasus" && c.Active == true  && c.CartridgeType.Name == "CytebexGluStrip").OrderBy(c => c.LotNum).ToList<BaseDO>();

            DataElement[] retVal = new DataElement[rawData.Count];
            int i = -1;
            foreach (BaseDO item in rawData)
            {
                CartridgeLotDO temp = (CartridgeLotDO)item;
                retVal[++i] = new DataElement()
                {
                    ID = temp.ID.ToString(),
                    Label = temp.LotNum
                };
            }
            dataAccessor.Dispose();
            return retVal;
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetDeviceSerialNumDataElementsFPP()
        {
            // Lists serial numbers of "Pegasus" devices, ordered by serial, one entry per distinct
            // serial.
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges);
            List<DeviceDO> rawData = query.Where(x => x.DeviceModel.Name == "Pegasus").OrderBy(c => c.SerialID).ToList();

            List<DataElement> retVal = new List<DataElement>();
            List<string> serialIdValues = new List<string>();
            foreach (var item in rawData)
            {
                DeviceDO itemTemp = item;
                // The first device seen for a serial keeps its ID; later devices with the same
                // serial are skipped, e.g. devices 7 and 9 both with serial S1 give one entry with
                // the ID of whichever came first.
                if (!serialIdValues.Contains(itemTemp.SerialID))
                {
                    retVal.Add(new DataElement()
                    {
                        ID = item.ID.ToString(),
                        Label = itemTemp.SerialID
                    });

                    serialIdValues.Add(itemTemp.SerialID);
                }
            }
            dataAccessor.Dispose();
            return retVal.ToArray();
        }

        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetControlLotDataElementsFPP4LJ()
        {
            // Lists distinct lot numbers of QCFileDef rows for the "Pegasus" model with test type
            // "CONTROL", in lot order.
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges);
            List<BaseDO> rawData = query.Where(x => x.DeviceModel.Name == "Pegasus" && x.TestType.Name == "CONTROL").OrderBy(c => c.LotNum).ToList<BaseDO>();

            List<DataElement> retVal = new List<DataElement>();
            List<string> lotValues = new List<string>();

            foreach (var item in rawData)
            {
                QCFileDefDO itemTemp = (QCFileDefDO)item;
                // ID and Label are both the lot number, not a row ID, and a lot shared by several
                // rows appears once.
                if (!lotValues.Contains(itemTemp.LotNum))
                {
                    var newDataElement = new DataElement()
                    {
                        ID = itemTemp.LotNum,
                        Label = itemTemp.LotNum
                    };
                    retVal.Add(newDataElement);

                    lotValues.Add(itemTemp.LotNum);
                }
            }
            dataAccessor.Dispose();
            return retVal.ToArray();
        }
        /// <summary>
        /// It don't add the default "All" item by instance because data filter usually need to display more information.
        /// If other module/function need the default "All", just add the "All" item by code in the comsumer function
        /// </summary>
        /// <returns></returns>
        public static DataElement[] GetControlLotDataElementsFPP4Linearity()
        {
            // Same as GetControlLotDataElementsFPP4LJ except the test type must be
            // "CALVER_CONTROL".
            DataAccessor dataAccessor = new DataAccessor();
            var query = dataAccessor.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges);
            List<BaseDO> rawData = query.Where(x => x.DeviceModel.Name == "Pegasus" && x.TestType.Name == "CALVER_CONTROL").OrderBy(c => c.LotNum).ToList<BaseDO>();

            List<DataElement> retVal = new List<DataElement>();
            List<string> lotValues = new List<string>();

            foreach (var item in rawData)
            {
                QCFileDefDO itemTemp = (QCFileDefDO)item;
                // Repeated lot numbers are kept only once, and ID and Label both carry the lot
                // number.
                if (!lotValues.Contains(itemTemp.LotNum))
                {
                    var newDataElement = new DataElement()
                    {
                        ID = itemTemp.LotNum,
                        Label = itemTemp.LotNum
                    };
                    retVal.Add(newDataElement);

                    lotValues.Add(itemTemp.LotNum);
                }
            }
            dataAccessor.Dispose();
            return retVal.ToArray();
        }
        #endregion

    }
}

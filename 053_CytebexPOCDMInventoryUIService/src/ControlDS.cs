/*
 * Runs the control-lot management page: it builds page configuration and dropdown mappings, lists
 * control lot definitions as grid rows, loads one lot's detail, and adds, edits or deletes lots. A
 * CALVER_CONTROL lot is stored as several QCFileDefDO rows, one per QC level, that share device
 * model, test type, control type and lot number. The grid collapses these rows into one entry, the
 * detail view gathers the analyte ranges of all of them, and add, edit and delete act on the whole
 * set. Write requests are unpacked by _PersistUIRequest, checked for a duplicate lot key, then
 * have their location and analyte child rows rebuilt and saved. After that an audit entry is
 * written and the grid is reloaded into a fresh ControlPageDTO. Each public method opens its own
 * DataAccessor, so calls share nothing but the database.
 */
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.TemplateService;
using System.Web.Script.Serialization;
using System.Data.Objects;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.InventoryUIService
{
    /// <summary>
    /// Has no fields. Every method builds its own DataAccessor and DTOs, so one instance can serve
    /// calls in any order. The exception is PreparePageLoadWithFirstRecord, which needs
    /// LoadGridData to have filled the container first.
    /// </summary>
    public class ControlDS
    {
        #region public functions

        /// <summary>
        /// Reads the user id from the request parameters and loads the column configuration for the
        /// fixed table name for that user. It then attaches the device model, lot type and control
        /// type mapping used by the add and edit dropdowns. When the parameter is absent, userId
        /// comes back null, whereas _PersistUIRequest falls back to an empty string.
        /// </summary>
        public void PreparePageLoadWithFiltersColumns(RequestDO request, ControlPageDTO dataContainer, out string userId)
        {
            CommandParameterDO rqt_userID = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            userId = rqt_userID != null ? rqt_userID.Value : null;

            string TableName = "ControlControlConfig";

            dataContainer.ConfigData = ControlColumnConfig.LoadControlConfig(TableName, userId);
            dataContainer.SupportedDMListMapping = _PrepareDMMapping();
        }

        /// <summary>
        /// Depends on LoadGridData having filled testRecordDTOList. If the list is null or empty,
        /// response.DetailItem is left untouched. Because the grid is ordered by expiration date
        /// descending, the detail loaded is the lot that expires last.
        /// </summary>
        public void PreparePageLoadWithFirstRecord(ResponseDO response, ControlPageDTO dataContainer)
        {
            if (dataContainer.testRecordDTOList != null && dataContainer.testRecordDTOList.Count > 0)
            {
                long selectID = dataContainer.testRecordDTOList.First().ID;
                response.DetailItem = LoadLotDetail(selectID);
            }
        }

        /// <summary>
        /// Lists active rows of the hard-coded device model whose test type is CONTROL or
        /// CALVER_CONTROL, newest expiration first, and keeps one row per lot. The request
        /// parameter is not read.
        /// </summary>
        public void LoadGridData(RequestDO request, ControlPageDTO dataContainer)
        {
            DataAccessor da = new DataAccessor();
            var lots = new List<ControlLotDTO>();
            // Holds one composite key per lot already emitted. For example, device model id 1,
            // test type id 3, control type id 4 and lot number L100 give the key "1_3_4_L100". A
            // level 1 row and a level 2 row of that lot produce the same key, so only the first
            // one seen in expiration order becomes a grid row.
            List<string> checkCode = new List<string>();
            // The query runs only when the foreach enumerates it. OverwriteChanges makes it return
            // current database values even for entities the context already tracks.
            var query = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Active == true &&
                    c.DeviceModel.Name == "Pegasus" &&
                    (
                    c.TestType.Name == "CONTROL" || c.TestType.Name == "CALVER_CONTROL"
                    )
                ).OrderByDescending(m => m.ExpirationDate);

            foreach (QCFileDefDO lot in query)
            {
                if (!checkCode.Contains(lot.DeviceModel.ID + "_" + lot.TestType.ID + "_" + lot.ControlType.ID + "_" + lot.LotNum))
                {
                    checkCode.Add(lot.DeviceModel.ID + "_" + lot.TestType.ID + "_" + lot.ControlType.ID + "_" + lot.LotNum);
                    ControlLotDTO dto_lot = new ControlLotDTO();
                    _ProcessShareProperties(lot, dto_lot);
                    lots.Add(dto_lot);
                }
            }
            // Replaces any list already in the container instead of appending to it.
            dataContainer.testRecordDTOList = lots;
            da.Dispose();
        }

        /// <summary>
        /// Builds the detail for the row with the given id. If the id is unknown, it returns an
        /// empty DTO rather than null. Shared fields come from that row alone. For the hard-coded
        /// device model, every sibling row with the same model, lot number, test type and control
        /// type is also loaded, so that a CALVER_CONTROL lot shows the ranges of all its levels.
        /// </summary>
        public ControlLotDetailDTO LoadLotDetail(long LotID)
        {
            DataAccessor da = new DataAccessor();
            ControlLotDetailDTO dto_detail = new ControlLotDetailDTO();

            var Lot = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).Where(c => c.ID == LotID).FirstOrDefault();
            if (Lot != null)
            {
                _ProcessShareProperties(Lot, dto_detail);
                List<QCFileDefDO> oldControls = new List<QCFileDefDO>();
                // For any other device model, oldControls stays empty, so a CALVER_CONTROL lot
                // there gets an empty AnalyteRanges list.
                if (Lot.DeviceModel.Name == "Pegasus")
                {
                    oldControls = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).Where(c => c.DeviceModel.Name == Lot.DeviceModel.Name && c.LotNum == Lot.LotNum && c.TestType.Name == Lot.TestType.Name && c.ControlType.Name == Lot.ControlType.Name).ToList();
                }
                // CONTROL lots expose only their level. CALVER_CONTROL lots expose one range per
                // analyte definition across all sibling rows. Other test types get only the shared
                // fields.
                switch (Lot.TestType.Name)
                {
                    case "CONTROL":
                        dto_detail.Level = Lot.QCLevel;
                        break;
                    case "CALVER_CONTROL":
                        dto_detail.AnalyteRanges = new List<AnalyteRange>();
                        foreach (QCFileDefDO c in oldControls)
                        {
                            string levelNum = c.QCLevel;
                            // Grouping by analyte id only clusters definitions of the same analyte
                            // together. Every definition still yields its own AnalyteRange, so two
                            // definitions of one analyte in a level produce two entries.
                            var anaGroup = c.QCAnalyteDefs.GroupBy(c2 => c2.Analyte.ID);
                            foreach (var anaGroupV in anaGroup)
                            {
                                foreach (var thisAna in anaGroupV)
                                {
                                    AnalyteRange ana = new AnalyteRange();
                                    ana.Analyte = thisAna.Analyte.Name;
                                    string analabel = string.Empty;
                                    // On a miss, TryGetValue sets analabel to null, so
                                    // AnalyteLabel can be null for analytes missing from the
                                    // mapping.
                                    Constants.AnalyteNameLabelMapping.TryGetValue(thisAna.Analyte.Name, out analabel);
                                    ana.AnalyteLabel = analabel;
                                    // A limit with no value prints as an empty string. This
                                    // matches how _PrepareAuditTrailDetailList renders stored
                                    // limits, so unchanged blank limits compare equal during an
                                    // edit.
                                    ana.Low = thisAna.ExpectedLimitLow.ToString();
                                    ana.High = thisAna.ExpectedLimitHigh.ToString();
                                    ana.LevelNum = levelNum;
                                    dto_detail.AnalyteRanges.Add(ana);
                                }
                            }
                        }
                        // LevelNum is a string, so levels sort as text: "10" comes before "2".
                        // OrderBy is stable, so analytes within a level keep the order built
                        // above.
                        dto_detail.AnalyteRanges = dto_detail.AnalyteRanges.OrderBy(c => c.LevelNum).ToList();
                        break;
                    default:
                        break;
                }
            }

            da.Dispose();
            return dto_detail;
        }

        /// <summary>
        /// Adds a lot from the JSON detail in the request. It rejects a duplicate key with an alert
        /// and no reload. For the hard-coded device model with CALVER_CONTROL, it creates one row
        /// per distinct level. Other type combinations save nothing but still reload the grid for
        /// that model, and response.Data is set on every path.
        /// </summary>
        public void AddLot(RequestDO request, ResponseDO response)
        {
            ControlPageDTO dataContainer = new ControlPageDTO();
            long id;
            string user;
            ControlLotDetailDTO detail;
            _PersistUIRequest(request, out user, out id, out detail);

            // check duplicated lot number before saving
            DataAccessor da = new DataAccessor();

            // The DTO's ID fields carry names, not numeric keys. DeviceModel.ID is matched against
            // the device model Name, LotType.ID against the test type Name, and ReagentType.ID
            // against the control type Name. The lookups further down rely on the same convention.
            QCFileDefDO duplicatedControl = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges)
                .Where(c => c.DeviceModel.Name == detail.DeviceModel.ID &&
                    c.TestType.Name == detail.LotType.ID &&
                    c.ControlType.Name == detail.ReagentType.ID &&
                    c.LotNum == detail.LotNumber).FirstOrDefault();
            if (duplicatedControl != null)
            {
                // The scope is the device model description, then the runtime labels of the test
                // type and the control type, joined with the slash delimiter. The duplicated lot
                // number is passed as the label's second parameter.
                response.Data = _GetDuplicatedControlMsg(dataContainer,
                    duplicatedControl.DeviceModel.Description +
                    CommonBusinessLabel.Delimiter_Slash +
                    LabelMgr.GetRuntimeLabel(duplicatedControl.TestType.Description) +
                    CommonBusinessLabel.Delimiter_Slash +
                    LabelMgr.GetRuntimeLabel(duplicatedControl.ControlType.RSKey),
                    duplicatedControl.LotNum);
                return;
            }

            IAuditTrailMgr audit = new AuditTrailMgr();
            // Built from the labels the client submitted, not from database values. It is used
            // only by the CALVER_CONTROL audit entry below.
            string Message = LabelMgr.GetParameterizedLabel("Msg_AddLot_1",
                new string[] {
                    detail. DeviceModel.Label + CommonBusinessLabel.Delimiter_Slash
                    + detail.LotType.Label + CommonBusinessLabel.Delimiter_Slash
                    + detail.ReagentType.Label
                    + detail.LotNumber});

            switch (detail.DeviceModel.ID)
            {
                case "Pegasus":
                    switch (detail.LotType.ID)
                    {
                        case "CALVER_CONTROL":
                            List<BaseDO> insertLotList = new List<BaseDO>();
                            // Each distinct LevelNum becomes one new row. For example, ranges at
                            // levels "1", "1" and "2" yield two rows: level 1 with two analyte
                            // definitions and level 2 with one. The first range of each group
                            // supplies the row's QCLevel.
                            foreach (var anaGroup in detail.AnalyteRanges.GroupBy(c => c.LevelNum))
                            {
                                AnalyteRange anarGroupV = anaGroup.FirstOrDefault();
                                QCFileDefDO targetControl = new QCFileDefDO();
                                targetControl.Active = true;
                                targetControl.SetState(DOState.Created);
                                targetControl.LotNum = detail.LotNumber;
                                // These lookups run once per level, inside the loop.
                                // FirstOrDefault leaves the reference null when the submitted name
                                // is unknown.
                                targetControl.DeviceModel = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                                    .Where(c => c.Name == detail.DeviceModel.ID).FirstOrDefault();
                                targetControl.TestType = da.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges)
                                    .Where(c => c.Name == detail.LotType.ID).FirstOrDefault();
                                targetControl.ControlType = da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges)
                                    .Where(c => c.Name == detail.ReagentType.ID).FirstOrDefault();
                                // The client sends date-only strings, and each one is paired with
                                // the time "00:00" to form the stored value.
                                targetControl.ExpirationDate = DateUtilities.ConvertToDateTime(detail.ExpirationDate, "00:00");
                                targetControl.Manufacturer = detail.Manufacturer;
                                targetControl.InServiceDate = DateUtilities.ConvertToDateTime(detail.InServiceDate, "00:00");
                                targetControl.QCLevel = anarGroupV.LevelNum;
                                targetControl.QCFileDefByLocations = new List<QCFileDefByLocationDO>();
                                targetControl.QCAnalyteDefs = new List<QCAnalyteDefDO>();

                                // Every level row gets its own location links and analyte
                                // definitions. The same facility list is therefore repeated on
                                // each level.
                                _PrepareLocationAnalyteMappingDOs(da, targetControl, detail.AssignedFacility, anaGroup);
                                insertLotList.Add(targetControl);
                            }
                            // All level rows go to the store in one SaveChanges call.
                            da.SaveChanges(insertLotList);

                            // The audit entry is keyed on the ID of the first level row, read
                            // after the save.
                            audit.SaveAuditTrail(AuditTrailFunctionType.CONTROL_MGMT, AuditTrailEventName.Lot_Added, false, user, insertLotList.FirstOrDefault().ID.ToString(), string.Empty, Message);
                            break;
                        case "CONTROL":
                        default:
                            break;
                    }

                    #region process all col display

                    // Only the hard-coded device model branch sets ReloadPage and reloads the
                    // grid. Any other model returns an empty container without the reload flag.
                    dataContainer.ReloadPage = true;

                    #endregion

                    LoadGridData(request, dataContainer);

                    break;
                default:
                    break;
            }

            response.Data = dataContainer;

        }

        /// <summary>
        /// Updates every level row of the lot that contains the row with the given id. If that id
        /// is not found, it returns early without setting response.Data. The duplicate check runs
        /// only when the lot number changes.
        /// </summary>
        public void EditLot(RequestDO request, ResponseDO response)
        {
            ControlPageDTO dataContainer = new ControlPageDTO();
            long id;
            string user;
            ControlLotDetailDTO detail;
            _PersistUIRequest(request, out user, out id, out detail);

            DataAccessor da = new DataAccessor();

            QCFileDefDO pickedOldControl = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            if (pickedOldControl == null) // cannot find update target, return;
            {
                return;
            }

            // check duplicated lot number before saving
            if (detail.LotNumber != pickedOldControl.LotNum) // lot number changed
            {
                // Excluding the picked id keeps the row from matching itself. Its sibling rows
                // still carry the old lot number, so they cannot match the new one either.
                QCFileDefDO duplicatedControl = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.DeviceModel.Name == detail.DeviceModel.ID &&
                        c.TestType.Name == detail.LotType.ID &&
                        c.ControlType.Name == detail.ReagentType.ID &&
                        c.LotNum == detail.LotNumber && c.ID != id).FirstOrDefault();
                if (duplicatedControl != null)
                {
                    response.Data = _GetDuplicatedControlMsg(dataContainer,
                        duplicatedControl.DeviceModel.Description +
                        CommonBusinessLabel.Delimiter_Slash +
                        LabelMgr.GetRuntimeLabel(duplicatedControl.TestType.Description)
                        + CommonBusinessLabel.Delimiter_Slash +
                        LabelMgr.GetRuntimeLabel(duplicatedControl.ControlType.RSKey),
                        duplicatedControl.LotNum);
                    return;
                }
            }

            // Declared as the concrete class rather than IAuditTrailMgr because
            // _PrepareAuditTrailDetailList takes an AuditTrailMgr.
            AuditTrailMgr audit = new AuditTrailMgr();
            List<DetailInfoDTO> details = new List<DetailInfoDTO>();

            switch (detail.DeviceModel.ID)
            {
                case "Pegasus":
                    switch (detail.LotType.ID)
                    {
                        case "CALVER_CONTROL":
                            List<BaseDO> insertLotList = new List<BaseDO>();

                            // Siblings are found by the picked row's stored key, not the submitted
                            // one, so a changed lot number still finds the existing rows.
                            List<QCFileDefDO> oldControls = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges)
                                .Where(c => c.DeviceModel.Name == pickedOldControl.DeviceModel.Name &&
                                    c.TestType.Name == pickedOldControl.TestType.Name &&
                                    c.ControlType.Name == pickedOldControl.ControlType.Name &&
                                    c.LotNum == pickedOldControl.LotNum).ToList();

                            // record audit details
                            _PrepareAuditTrailDetailList(audit, details, detail, pickedOldControl, oldControls);
                            // Saves only when three things hold: at least one audited difference
                            // exists, ranges were submitted, and every submitted level already
                            // exists among the siblings. An edit therefore cannot add levels. For
                            // example, with stored levels 1 and 2, a submission of levels 1, 2 and
                            // 3 saves nothing, yet the page still reloads. An edit with no
                            // detected change saves nothing either.
                            if (details.Count > 0 && detail.AnalyteRanges.Any() && detail.AnalyteRanges.All(r => oldControls.Any(c => c.QCLevel == r.LevelNum)))
                            {
                                // Deletes and saves the location links and analyte definitions of
                                // every sibling before rebuilding them. This is a separate save
                                // from the one that writes the updated rows.
                                _RemoveLocationAnalyteMappingDOs(da, oldControls);

                                foreach (var anaGroup in detail.AnalyteRanges.GroupBy(c => c.LevelNum))
                                {
                                    AnalyteRange anarGroupV = anaGroup.FirstOrDefault();
                                    QCFileDefDO targetControl = oldControls.Where(c => c.QCLevel == anarGroupV.LevelNum).FirstOrDefault();
                                    if (targetControl != null)
                                    {
                                        targetControl.SetState(DOState.Modified);

                                        targetControl.ExpirationDate = DateUtilities.ConvertToDateTime(detail.ExpirationDate, "00:00");


                                        targetControl.InServiceDate = DateUtilities.ConvertToDateTime(detail.InServiceDate, "00:00");
                                        targetControl.Manufacturer = detail.Manufacturer;
                                        // The lot number is rewritten on each matched sibling, so
                                        // the lot stays grouped under a single key.
                                        targetControl.LotNum = detail.LotNumber;
                                        if (targetControl.QCFileDefByLocations == null) // not likely to happen, just for safety
                                        {
                                            targetControl.QCFileDefByLocations = new List<QCFileDefByLocationDO>();
                                        }
                                        if (targetControl.QCAnalyteDefs == null) // not likely to happen, just for safety
                                        {
                                            targetControl.QCAnalyteDefs = new List<QCAnalyteDefDO>();
                                        }

                                        _PrepareLocationAnalyteMappingDOs(da, targetControl, detail.AssignedFacility, anaGroup);
                                        insertLotList.Add(targetControl);
                                    }
                                }
                                da.SaveChanges(insertLotList);
                                // The audit entry carries the field-by-field change list rather
                                // than a single message.
                                audit.SaveAuditTrail(AuditTrailFunctionType.CONTROL_MGMT, AuditTrailEventName.Lot_Edited, false, user, insertLotList.FirstOrDefault().ID.ToString(), string.Empty, details);
                            }
                            break;
                        case "CONTROL":
                        default:
                            break;
                    }
                    #region process all col display
                    dataContainer.ReloadPage = true;
                    #endregion

                    LoadGridData(request, dataContainer);
                    break;
                default:
                    break;
            }
            response.Data = dataContainer;
        }

        /// <summary>
        /// Returns its container instead of setting response.Data, and the response parameter is
        /// not read. An unknown id yields an empty container. A lot with test records is refused
        /// with an alert. Otherwise children are deleted before parent rows, the success message is
        /// set, and the grid is reloaded.
        /// </summary>
        public ControlPageDTO DeleteLot(RequestDO request, ResponseDO response)
        {
            ControlPageDTO dataContainer = new ControlPageDTO();
            long id;
            string user;
            _PersistUIRequest(request, out user, out id);

            DataAccessor da = new DataAccessor();
            QCFileDefDO control = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).Where(c => c.ID == id).FirstOrDefault();
            if (control == null)
            {
                da.Dispose();
                return dataContainer;
            }

            IAuditTrailMgr audit = new AuditTrailMgr();
            string Message = LabelMgr.GetParameterizedLabel("Msg_DeleteLot_1",
                new string[] {
                    control.DeviceModel.Description +
                    CommonBusinessLabel.Delimiter_Slash +
                    LabelMgr.GetRuntimeLabel(control.TestType.Description)
                    + CommonBusinessLabel.Delimiter_Slash +
                    LabelMgr.GetRuntimeLabel(control.ControlType.RSKey)
                    + control.LotNum});
            switch (control.TestType.Name)
            {
                case "CONTROL":
                    // The in-use alert is a fresh container with ReloadPage false and no grid
                    // data.
                    if (control.TestRecords.Count() > 0)
                    {
                        return _GetDeleteInUseControlResponse();
                    }
                    List<BaseDO> dos = new List<BaseDO>();
                    foreach (var item in control.QCAnalyteDefs)
                    {
                        item.SetState(DOState.Deleted);
                        dos.Add(item);
                    }
                    // Analyte definitions are saved as deleted in their own call before the lot
                    // row itself is deleted.
                    da.SaveChanges(dos);
                    control.SetState(DOState.Deleted);
                    da.SaveChanges(control);
                    audit.SaveAuditTrail(AuditTrailFunctionType.CONTROL_MGMT, AuditTrailEventName.Lot_Deleted, false, user, string.Empty, string.Empty, Message);
                    break;
                case "CALVER_CONTROL":
                    // Loads the whole lot by its key, including the picked row, so that all levels
                    // are checked and deleted together.
                    List<QCFileDefDO> oldControls = da.LoadQuery<QCFileDefDO>(MergeOption.OverwriteChanges).Where(c => c.LotNum == control.LotNum && c.DeviceModel.Name == control.DeviceModel.Name && c.TestType.Name == control.TestType.Name && c.ControlType.Name == control.ControlType.Name).ToList();
                    bool check_InUse = false;
                    // One sibling with test records is enough to refuse the delete for the whole
                    // lot.
                    foreach (var item in oldControls)
                    {
                        if (item.TestRecords.Count() > 0)
                        {
                            check_InUse = true;
                            break;
                        }
                    }

                    if (check_InUse)
                    {
                        return _GetDeleteInUseControlResponse();
                    }
                    _RemoveLocationAnalyteMappingDOs(da, oldControls);
                    List<BaseDO> Deletelot = new List<BaseDO>();
                    foreach (var item in oldControls)
                    {
                        item.SetState(DOState.Deleted);
                        Deletelot.Add(item);
                    }
                    da.SaveChanges(Deletelot);
                    audit.SaveAuditTrail(AuditTrailFunctionType.CONTROL_MGMT, AuditTrailEventName.Lot_Deleted, false, user, string.Empty, string.Empty, Message);
                    break;
                default:
                    break;
            }
            // The return value is ignored because the method fills the container it is given.
            _GetDeleteControlSuccessMsg(dataContainer);

            #region process all col display
            dataContainer.ReloadPage = true;
            #endregion

            LoadGridData(request, dataContainer);
            da.Dispose();
            return dataContainer;
        }
        #endregion

        #region private functions
        /// <summary>
        /// Builds at most one dropdown entry, for the hard-coded device model. It offers only the
        /// CALVER_CONTROL lot type and every control type of that model, each paired with its
        /// preset analyte list. If the model is not in the database, it returns an empty list.
        /// </summary>
        private List<DeviceModel_LotType_ReagentType> _PrepareDMMapping()
        {
            List<DeviceModel_LotType_ReagentType> RSmapping = new List<DeviceModel_LotType_ReagentType>();
            DataAccessor da = new DataAccessor();
            //only pegasus now
            DeviceModelDO dmObj = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name == "Pegasus")
                .FirstOrDefault();
            if (dmObj != null)
            {
                DeviceModel_LotType_ReagentType dmMapping = new DeviceModel_LotType_ReagentType();
                dmMapping.DMName = dmObj.Name;
                dmMapping.DMLabel = dmObj.Description;
                dmMapping.DMID = dmObj.ID.ToString();
                dmMapping.LotTypeList = new List<DataElement>();

                TestTypeDO lotType = da.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.Name == "CALVER_CONTROL")
                    .FirstOrDefault();
                if (lotType != null)
                {
                    dmMapping.LotTypeList
                .Add(new DataElement { ID = lotType.Name, Label = LabelMgr.GetRuntimeLabel(lotType.Description) });
                }
                dmMapping.ReagentTypeList = new List<ControlType_AnalyteList>();
                foreach (ControlTypeDO reagentType in da.LoadQuery<ControlTypeDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.DeviceModel.Name == "Pegasus"))
                {
                    List<DataElement> rsAnaList = new List<DataElement>();
                    // On a miss, TryGetValue replaces the empty list created above with null, so a
                    // control type without a preset gets a null AnalyteList.
                    Constants.AnalystListPerControlType.TryGetValue(reagentType.Name, out rsAnaList);
                    dmMapping.ReagentTypeList
                        .Add(new ControlType_AnalyteList { ID = reagentType.Name, Label = LabelMgr.GetRuntimeLabel(reagentType.RSKey), AnalyteList = rsAnaList });
                }
                RSmapping.Add(dmMapping);
            }
            da.Dispose();
            return RSmapping;
        }

        /// <summary>
        /// Pulls the id and user from the request parameters. A missing or unparsable id leaves id
        /// at 0, because TryParse writes 0 on failure. A missing user parameter gives an empty
        /// string.
        /// </summary>
        private void _PersistUIRequest(RequestDO request, out string user, out long id)
        {
            CommandParameterDO requestId = request.Parameters.Where(c => c.Name == Constants.request_ID).FirstOrDefault();
            String idStr = requestId != null ? requestId.Value : string.Empty;
            id = 0;
            long.TryParse(idStr, out id);
            CommandParameterDO requestUserId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            user = requestUserId != null ? requestUserId.Value : string.Empty;
        }

        /// <summary>
        /// Does the same as the overload above and also deserializes the control DTO parameter from
        /// JSON. A missing or blank value yields a freshly constructed DTO, so callers always get a
        /// non-null detail object. Malformed JSON makes Deserialize throw.
        /// </summary>
        private void _PersistUIRequest(RequestDO request, out string user, out long id, out ControlLotDetailDTO controlDetail)
        {
            CommandParameterDO requestId = request.Parameters.Where(c => c.Name == Constants.request_ID).FirstOrDefault();
            String idStr = requestId != null ? requestId.Value : string.Empty;
            id = 0;
            long.TryParse(idStr, out id);
            CommandParameterDO requestUserId = request.Parameters.Where(c => c.Name == Constants.request_UserID).FirstOrDefault();
            user = requestUserId != null ? requestUserId.Value : string.Empty;

            CommandParameterDO requestControl = request.Parameters.Where(c => c.Name == Constants.request_ControlDTO).FirstOrDefault();
            controlDetail = new ControlLotDetailDTO();
            if (requestControl != null && !string.IsNullOrWhiteSpace(requestControl.Value))
            {
                JavaScriptSerializer js = new JavaScriptSerializer();
                controlDetail = js.Deserialize<ControlLotDetailDTO>(requestControl.Value);
            }
        }

        /// <summary>
        /// Copies the fields shared by grid rows and detail views from a stored row onto the DTO.
        /// The device model is dereferenced directly. A null test type or control type leaves an
        /// empty DataElement instead.
        /// </summary>
        private void _ProcessShareProperties(QCFileDefDO lotDO, ControlLotDTO lotDTO)
        {
            lotDTO.ID = lotDO.ID;
            lotDTO.DeviceModel = new DataElement();
            lotDTO.DeviceModel.ID = lotDO.DeviceModel.Name;
            lotDTO.DeviceModel.Label = lotDO.DeviceModel.Description;
            lotDTO.LotType = new DataElement();
            if (lotDO.TestType != null)
            {
                lotDTO.LotType.ID = lotDO.TestType.Name;
                lotDTO.LotType.Label = LabelMgr.GetRuntimeLabel(lotDO.TestType.Description);
            }
            lotDTO.ReagentType = new DataElement();
            if (lotDO.ControlType != null)
            {
                lotDTO.ReagentType.ID = lotDO.ControlType.Name.ToString();
                lotDTO.ReagentType.Label = LabelMgr.GetRuntimeLabel(lotDO.ControlType.RSKey);
            }
            lotDTO.LotNumber = lotDO.LotNum;
            lotDTO.Manufacturer = lotDO.Manufacturer;
            lotDTO.ExpirationDate = DateUtilities.ConvertToDateString(lotDO.ExpirationDate);
            // the creation time is shown as the in service date
            lotDTO.InServiceDate = DateUtilities.ConvertToDateString(lotDO.CreateTime);
            lotDTO.AssignedFacility = new List<LocationNodeDTO>();
            // Emits one node per location link. The ID is LocationPKID as text, which
            // _PrepareLocationAnalyteMappingDOs later parses back with long.Parse.
            foreach (QCFileDefByLocationDO c in lotDO.QCFileDefByLocations)
            {
                LocationNodeDTO assigned = new LocationNodeDTO();
                assigned.ID = c.LocationPKID.ToString();
                // Display Facility name, not location name
                assigned.Name = CommonLabelConstants.OutputLocationDisplay(c.Location.Name);
                assigned.Description = CommonLabelConstants.OutputLocationDisplay(c.Location.Description);
                lotDTO.AssignedFacility.Add(assigned);
            }
        }

        /// <summary>
        /// Builds a new container rather than reusing the caller's, so the in-use alert reaches the
        /// client without grid data and with ReloadPage false.
        /// </summary>
        private ControlPageDTO _GetDeleteInUseControlResponse()
        {

            ControlPageDTO dataContainer = new ControlPageDTO();
            dataContainer.MsgResult = new UIMessageDTO();
            dataContainer.ReloadPage = false;
            dataContainer.MsgResult.MsgType = "Alert";
            dataContainer.MsgResult.MessageList = new List<MessageObj>();
            dataContainer.MsgResult.MessageList.Add(
                new MessageObj
                {
                    HTMLElement = "Line",
                    ClassName = string.Empty,
                    MsgString = new List<string>{
                        InventoryLabelConstants.Msg_InUseLotCannotDelete
                    }
                }
            );
            return dataContainer;
        }

        /// <summary>
        /// Mutates and returns the caller's container, setting ReloadPage true so the grid loaded
        /// afterwards is shown with the message.
        /// </summary>
        private ControlPageDTO _GetDeleteControlSuccessMsg(ControlPageDTO dataContainer)
        {
            dataContainer.MsgResult = new UIMessageDTO();
            dataContainer.ReloadPage = true;
            dataContainer.MsgResult.MsgType = "Alert";
            dataContainer.MsgResult.MessageList = new List<MessageObj>();
            dataContainer.MsgResult.MessageList.Add(
                new MessageObj
                {
                    HTMLElement = "Line",
                    ClassName = string.Empty,
                    MsgString = new List<string>{
                        InventoryLabelConstants.Msg_LotSuccessfullyDeleted
                    }
                }
            );
            return dataContainer;
        }

        /// <summary>
        /// Sets a non-reloading alert whose single line comes from the two-parameter duplicate
        /// label, filled with the scope text and the lot number.
        /// </summary>
        private ControlPageDTO _GetDuplicatedControlMsg(ControlPageDTO dataContainer, string scopeString, string lotnumber)
        {

            dataContainer.MsgResult = new UIMessageDTO();
            dataContainer.ReloadPage = false;
            dataContainer.MsgResult.MsgType = "Alert";
            dataContainer.MsgResult.MessageList = new List<MessageObj>();
            dataContainer.MsgResult.MessageList.Add(
                new MessageObj
                {
                    HTMLElement = "Line",
                    ClassName = string.Empty,
                    MsgString = new List<string>{
                        LabelMgr.GetParameterizedLabel("Msg_DuplicatedLotNumExists_2",
                    new string[] {
                        scopeString,
                        lotnumber
                    })}
                }
            );


            return dataContainer;
        }

        /// <summary>
        /// Compares the submitted values, as text, against the picked row only, and appends an
        /// old/new entry for each field that differs. An empty list tells EditLot that nothing
        /// changed and that it must skip the save.
        /// </summary>
        private void _PrepareAuditTrailDetailList(AuditTrailMgr audit, List<DetailInfoDTO> detailList, ControlLotDetailDTO detail, QCFileDefDO pickedOldControl, List<QCFileDefDO> oldControls)
        {
            // expiration date
            if (detail.ExpirationDate != DateUtilities.ConvertToDateString(pickedOldControl.ExpirationDate))
            {
                detailList.Add(
                    audit.ConstructDetailDTO(
                        InventoryLabelConstants.ExpirationDate,
                        DateUtilities.ConvertToDateString(pickedOldControl.ExpirationDate),
                        detail.ExpirationDate)
                        );
            }
            // in service date
            if (detail.InServiceDate != DateUtilities.ConvertToDateString(pickedOldControl.InServiceDate))
            {
                detailList.Add(
                    audit.ConstructDetailDTO(
                        InventoryLabelConstants.InServiceDate,
                        DateUtilities.ConvertToDateString(pickedOldControl.InServiceDate),
                        detail.InServiceDate)
                        );
            }
            // manufacturer
            if (detail.Manufacturer != pickedOldControl.Manufacturer)
            {
                detailList.Add(
                    audit.ConstructDetailDTO(
                        InventoryLabelConstants.Manufacturer,
                        pickedOldControl.Manufacturer,
                        detail.Manufacturer)
                        );
            }
            // lot number
            if (detail.LotNumber != pickedOldControl.LotNum)
            {
                detailList.Add(
                    audit.ConstructDetailDTO(
                        InventoryLabelConstants.LotNumber,
                        pickedOldControl.LotNum,
                        detail.LotNumber)
                        );
            }
            // assigned location
            string oldAssignedLocation = CommonLabelConstants.Unassigned, newAssignedLocation = CommonLabelConstants.Unassigned;
            // Facility names are sorted before joining, so a submission that only reorders the
            // same facilities matches the stored value and is not logged.
            if (detail.AssignedFacility != null && detail.AssignedFacility.Count() > 0)
            {
                newAssignedLocation = string.Join(CommonBusinessLabel.Delimiter_Slash, detail.AssignedFacility.OrderBy(c => c.Name).Select(c => c.Name).ToArray());
            }
            // A non-null but empty location collection joins to an empty string rather than
            // keeping the Unassigned default.
            if (pickedOldControl.QCFileDefByLocations != null)
            {
                oldAssignedLocation = string.Join(CommonBusinessLabel.Delimiter_Slash, pickedOldControl.QCFileDefByLocations.OrderBy(c => c.Location.Name).Select(c => CommonLabelConstants.OutputLocationDisplay(c.Location.Name)).ToArray());
            }
            if (oldAssignedLocation != newAssignedLocation)
            {
                detailList.Add(
                    audit.ConstructDetailDTO(
                        InventoryLabelConstants.AssignedFacility,
                        oldAssignedLocation,
                        newAssignedLocation
                        )
                );
            }

            // expected ranges
            foreach (AnalyteRange analyterange in detail.AnalyteRanges)
            {
                QCFileDefDO thisLotCalverDef = oldControls.Where(c => c.QCLevel == analyterange.LevelNum).FirstOrDefault();
                if (thisLotCalverDef != null)
                {
                    QCAnalyteDefDO thisAnaDef = thisLotCalverDef.QCAnalyteDefs.Where(m => m.Analyte.Name == analyterange.Analyte).FirstOrDefault();
                    if (thisAnaDef != null)
                    {
                        // A missing stored limit becomes an empty string, so a blank submitted
                        // limit equals it. For example, a stored low of 2 with no high, submitted
                        // as "2" and "", adds no entry.
                        string oldLow = thisAnaDef.ExpectedLimitLow == null ? string.Empty : thisAnaDef.ExpectedLimitLow.ToString();
                        string oldHigh = thisAnaDef.ExpectedLimitHigh == null ? string.Empty : thisAnaDef.ExpectedLimitHigh.ToString();
                        if (oldLow != analyterange.Low || oldHigh != analyterange.High)
                        {
                            detailList.Add(
                                audit.ConstructDetailDTO(
                                    analyterange.AnalyteLabel + " L" + analyterange.LevelNum,
                                    oldLow + CommonLabelConstants.RangeConnector + oldHigh,
                                    analyterange.Low + CommonLabelConstants.RangeConnector + analyterange.High
                                    )
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds location links and analyte definitions to a row whose collections must already be
        /// non-null. An empty facility list links the row to the location named "Unassigned".
        /// Otherwise each facility ID is parsed and looked up, and IDs with no matching location
        /// are skipped. A null list throws at the Count check.
        /// </summary>
        private void _PrepareLocationAnalyteMappingDOs(DataAccessor da, QCFileDefDO targetControl, List<LocationNodeDTO> AssignedFacilities, IGrouping<string, AnalyteRange> AssignedAnalyteRanges)
        {
            if (AssignedFacilities.Count == 0)
            {
                QCFileDefByLocationDO assigned = new QCFileDefByLocationDO();
                assigned.Location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name == "Unassigned")
                .FirstOrDefault();
                targetControl.QCFileDefByLocations.Add(assigned);
            }
            else
            {
                foreach (LocationNodeDTO item in AssignedFacilities)
                {
                    // long.Parse throws on a non-numeric ID, which aborts the whole add or edit
                    // before anything for that level is saved.
                    long locID = long.Parse(item.ID);
                    QCFileDefByLocationDO assigned = new QCFileDefByLocationDO();
                    LocationDO location = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.ID == locID).FirstOrDefault();
                    if (location != null)
                    {
                        assigned.Location = location;
                        targetControl.QCFileDefByLocations.Add(assigned);
                    }
                }
            }
            foreach (AnalyteRange analyteRange in AssignedAnalyteRanges)
            {
                QCAnalyteDefDO toBeAdded = new QCAnalyteDefDO();
                // The analyte is matched by name, and an unknown name leaves the reference null.
                toBeAdded.Analyte = da.LoadQuery<AnalyteDO>(MergeOption.OverwriteChanges)
                    .Where(c => c.Name == analyteRange.Analyte).FirstOrDefault();
                // A blank bound is left unset rather than stored as zero. Convert.ToDecimal uses
                // the current culture and throws on text it cannot read.
                if (!string.IsNullOrWhiteSpace(analyteRange.Low))
                {
                    toBeAdded.ExpectedLimitLow = Convert.ToDecimal(analyteRange.Low);
                }
                if (!string.IsNullOrWhiteSpace(analyteRange.High))
                {
                    toBeAdded.ExpectedLimitHigh = Convert.ToDecimal(analyteRange.High);
                }
                targetControl.QCAnalyteDefs.Add(toBeAdded);
            }
        }

        /// <summary>
        /// Marks every location link and analyte definition of the given rows as deleted, using the
        /// state call with its second argument set to true. It skips null collections and saves the
        /// links first, then the analyte definitions, in two calls. An empty row list still makes
        /// two saves with empty lists.
        /// </summary>
        private void _RemoveLocationAnalyteMappingDOs(DataAccessor da, List<QCFileDefDO> oldControls)
        {
            List<BaseDO> removedLocationMapping = new List<BaseDO>();
            List<BaseDO> removedAnalyteMapping = new List<BaseDO>();
            foreach (var oldControl in oldControls)
            {
                if (oldControl.QCFileDefByLocations != null)
                {
                    foreach (var assigned in oldControl.QCFileDefByLocations)
                    {
                        assigned.SetState(DOState.Deleted, true);
                        removedLocationMapping.Add(assigned);
                    }
                }
                if (oldControl.QCAnalyteDefs != null)
                {
                    foreach (var toBeRemoved in oldControl.QCAnalyteDefs)
                    {
                        toBeRemoved.SetState(DOState.Deleted, true);
                        removedAnalyteMapping.Add(toBeRemoved);
                    }
                }
            }

            da.SaveChanges(removedLocationMapping);
            da.SaveChanges(removedAnalyteMapping);
        }
        #endregion
    }
}

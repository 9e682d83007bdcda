/*
 * Imports operators and their device certifications from spreadsheet rows, handed over as lists of
 * cell strings. ExcelLoad maps the cells into CertificationDataRow objects by column position.
 * _Row2DB then trims every string field, refreshes DataCache and validates the whole batch. If
 * validation passes, it inserts operators whose codes are not cached, updates those that are
 * (writing audit details), refreshes operators and certifications, and builds certificates for
 * operator/device pairs that have none yet. Both certificate lists go to
 * OperatorMgr.CreateImportedCertifications. Every message, success or error, accumulates in
 * MsgList, which is returned to the caller; field length limits come from static cache entries
 * loaded once per type.
 */
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Reflection;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// Loader for certification spreadsheets. Per-import state lives in instance fields, so one
    /// instance is meant to carry one file from ExcelLoad through to its returned messages.
    /// </summary>
    public class ExcelCertificationLoader : BaseDataLoader
    {
        /// <summary>
        /// Parsed rows in file order, filled by _FillInputData; ExcelLoad also uses its Count as
        /// the total-rows figure in the success messages.
        /// </summary>
        List<CertificationDataRow> _InputData = new List<CertificationDataRow>();
        IDictionary<string, CertificationDO> _DicDBTable = new Dictionary<string, CertificationDO>();
        /// <summary>
        /// Collects every user-facing message from validation and from the success summary.
        /// ExcelLoad returns this same list.
        /// </summary>
        List<string> MsgList = new List<string>();
        /// <summary>
        /// Cached validation entry whose Value is read as a ValidationJSONDTO; its StringLength
        /// text is the maximum FirstName length.
        /// </summary>
        private static CachedItemDTO firstName;
        private static CachedItemDTO lastName;
        private static CachedItemDTO middleName;
        private static CachedItemDTO workPhone;
        /// <summary>
        /// Created in _Row2DB just before _UpdateExistingOperators, which depends on it for change
        /// detection and audit saving.
        /// </summary>
        private AuditTrailMgr auditMgr;
        /// <summary>
        /// Config entry whose Value, converted to text, must parse as an integer; that integer is
        /// the maximum OperatorID length.
        /// </summary>
        private static CachedItemDTO operatorID;
        /// <summary>
        /// Number of operators matched to existing records, set from the list
        /// _UpdateExistingOperators returns.
        /// </summary>
        int _UpdateCount;
        /// <summary>
        /// Number of operators created, set from the list _InsertNewOperators returns.
        /// </summary>
        int _AddCount;
        /// <summary>
        /// Runs once, before the first use of the type, so every instance shares the same limits.
        /// If any lookup key is missing, the dictionary indexer throws, and the type cannot be used
        /// at all.
        /// </summary>
        static ExcelCertificationLoader()
        {
            GetOperatorValidationRules();
        }
        /// <summary>
        /// Reads the file's rows and runs the whole import, then adds summary messages. If
        /// validation rejects the batch, both counts stay zero and only error messages are
        /// returned. _InputData, MsgList and the counts are not reset here.
        /// </summary>
        public override List<string> ExcelLoad(FileEntity entity)
        {
            DataAccessor da = new DataAccessor();
            _FillInputData(entity.ContentData);
            _Row2DB(_InputData, da);
            if (_AddCount > 0)
            {
                // The label receives the added count and the total row count. For example, 3 new
                // operators out of 10 rows pass "3" and "10".
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_UploadNewSuccess_2", new[] { _AddCount.ToString(), _InputData.Count.ToString() }));
            }
            if (_UpdateCount > 0)
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_UploadUpdateSuccess_2", new[] { _UpdateCount.ToString(), _InputData.Count.ToString() }));
            }
            // Disposed only after _Row2DB has finished every query and save that goes through this
            // accessor.
            da.Dispose();
            return MsgList;
        }

        /// <summary>
        /// Groups on the exact (OperatorID, DeviceModel) pair, using string equality, so the match
        /// is case-sensitive. Rows (A1, X) and (A1, X) are duplicates; (A1, X) and (A1, Y) are not;
        /// (A1, X) and (a1, X) fall into separate groups.
        /// </summary>
        bool _AreThereDuplicateOperatorIds(List<CertificationDataRow> rows)
        {
            var dupgrp =
                rows.GroupBy(c => new { c.OperatorID, c.DeviceModel})
                    .ToList()
                    .Where(grp => grp.Count() > 1);
            var hasDups = dupgrp.Count();
            return hasDups > 0;
        }

        /// <summary>
        /// Rejects the whole batch on a duplicate pair without checking any row, so only the
        /// duplicate message is shown. Otherwise it checks every row, even after a failure, so all
        /// row errors are reported together.
        /// </summary>
        bool _AreRowsValid(List<CertificationDataRow> rows)
        {
            // Incremented before each check, so the first data row is reported as row 3, the
            // second as row 4, and so on.
            int rowId = 2;
            int row_errors = 0;

            var hasDupOperatorId = _AreThereDuplicateOperatorIds(rows);
            if (hasDupOperatorId)
            {
                MsgList.Add(FileIOLabelConstants.Msg_DuplicateOperatorIdsfound);
                return false;
            }

            foreach (var row in rows)
            {
                rowId++;
                if (!_IsValidRow(row, rowId))
                    row_errors++;
            }

            if (row_errors == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs every check on one row and appends a labelled message for each failure, then
        /// returns true only when none failed. Because .Length is read before any null test, it
        /// relies on _CleanInputRow having turned null string fields into empty strings. It is also
        /// called again from _CreateNewOperatorCertifications.
        /// </summary>
        bool _IsValidRow(CertificationDataRow row, int rowId = 0)
        {
            var hasError = false;
            var firstNameDTO = firstName.Value as ValidationJSONDTO;
            var rid = rowId.ToString();
            // The length limit is tested before emptiness, so an over-long name gets only the
            // length message. StringLength is parsed with int.Parse on every call.
            if (row.FirstName.Length > int.Parse(firstNameDTO.StringLength))
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_OperatorExceedsMaximumLengthof_3", new[] { rid, row.FirstName, firstNameDTO.StringLength }));
                hasError = true;
            }
            else if (string.IsNullOrEmpty(row.FirstName))
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_FirstNameisarequiredfield_1", new[] { rid }));
                hasError = true;
            }

            var lastNameDTO = lastName.Value as ValidationJSONDTO;
            if (row.LastName.Length > int.Parse(lastNameDTO.StringLength))
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_OperatorExceedsMaximumLengthof_3", new[] { rid, row.LastName, lastNameDTO.StringLength }));
                hasError = true;
            }
            else if (string.IsNullOrEmpty(row.LastName))
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_LastNameisarequiredfield_1", new[] { rid }));
                hasError = true;
            }

            // Middle name and work phone have length limits only; an empty value passes.
            var middleNameDTO = middleName.Value as ValidationJSONDTO;
            if (row.MiddleName.Length > int.Parse(middleNameDTO.StringLength))
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_OperatorExceedsMaximumLengthof_3", new[] { rid, row.MiddleName, middleNameDTO.StringLength }));
                hasError = true;
            }

            var workPhoneDTO = workPhone.Value as ValidationJSONDTO;
            if (row.WorkPhone.Length > int.Parse(workPhoneDTO.StringLength))
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_OperatorExceedsMaximumLengthof_3", new[] { rid, row.WorkPhone, workPhoneDTO.StringLength }));
                hasError = true;
            }

            int opId;
            // If the configured limit is not an integer, every row fails with the "unable to
            // evaluate" message. With a limit of 10, an 11-character ID fails as too long and an
            // empty ID fails as required.
            if (int.TryParse(operatorID.Value.ToString(), out opId))
            {
                if (row.OperatorID.Length > opId)
                {
                    MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_OperatorExceedsMaximumLengthof_3", new[] { rid, row.OperatorID, operatorID.Value.ToString() }));
                    hasError = true;
                }
                else if (row.OperatorID.Length < 1)
                {
                    MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_TheOperatorIDfieldisarequiredfield_1", new[] { rid }));
                    hasError = true;
                }
            }
            else
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_UnabletoevaluatetheOperatorID_1", new[] { rid }));
                hasError = true;
            }

            // The device model must match a cached DeviceModel Description, ignoring case. An
            // empty model skips this lookup.
            if (!string.IsNullOrEmpty(row.DeviceModel))
            {
                var newDevice = DataCache.Instance.DeviceModels.Exists(d => string.Compare(d.Description, row.DeviceModel, true) == 0);
                if (!newDevice)
                {
                    MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_Devicenotfound_1", new[] { rid }));
                    hasError = true;
                }
            }

            // Dates without a device model are an error. For example, a row with only StartDate
            // gets the missing-device message plus missing-date messages for InitialCertDate and
            // ExpirationDate.
            if (string.IsNullOrEmpty(row.DeviceModel))
            {
                if (!string.IsNullOrEmpty(row.StartDate) || !string.IsNullOrEmpty(row.InitialCertDate) || !string.IsNullOrEmpty(row.ExpirationDate))
                {
                    MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MissingDeviceModel_1", new[] { rid }));
                    if (string.IsNullOrEmpty(row.StartDate))
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MissingStartDateFormated_1", new[] { rid }));
                    }
                    if (string.IsNullOrEmpty(row.InitialCertDate))
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MissingInitialCertDateFormated_1", new[] { rid }));
                    }
                    if (string.IsNullOrEmpty(row.ExpirationDate))
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MissingExpirationDateFormated_1", new[] { rid }));
                    }
                    hasError = true;
                }
            }

            // With a device model, all three dates are required, and each empty one gets its own
            // message.
            if (!string.IsNullOrEmpty(row.DeviceModel))
            {
                if (string.IsNullOrEmpty(row.StartDate) || string.IsNullOrEmpty(row.InitialCertDate) || string.IsNullOrEmpty(row.ExpirationDate))
                {
                    if (string.IsNullOrEmpty(row.StartDate))
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MissingStartDateFormated_1", new[] { rid }));
                    }
                    if (string.IsNullOrEmpty(row.InitialCertDate))
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MissingInitialCertDateFormated_1", new[] { rid }));
                    }
                    if (string.IsNullOrEmpty(row.ExpirationDate))
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MissingExpirationDateFormated_1", new[] { rid }));
                    }
                    hasError = true;
                }
            }

            // Each date must parse with DateTime.TryParse and is then rebuilt through
            // DateUtilities.ConvertToDateTime at "00:00". An empty date that reached this block
            // fails to parse, so it also gets the invalid-date message.
            if (!string.IsNullOrEmpty(row.DeviceModel))
            {
                DateTime startDate, initialCertDate, expirationDate;
                bool hasAllDates = true;
                if (!string.IsNullOrEmpty(row.StartDate) || !string.IsNullOrEmpty(row.InitialCertDate) || !string.IsNullOrEmpty(row.ExpirationDate))
                {
                    if (DateTime.TryParse(row.InitialCertDate, out initialCertDate))
                        initialCertDate = DateUtilities.ConvertToDateTime(row.InitialCertDate, "00:00");
                    else
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_InitialCertDateFormattedshouldbevaliddate_1, new[] { rid }));
                        hasError = true;
                        hasAllDates = false;
                    }
                    if (DateTime.TryParse(row.StartDate, out startDate))
                        startDate = DateUtilities.ConvertToDateTime(row.StartDate, "00:00");
                    else
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_StartDateshouldbevaliddate_1, new[] { rid }));
                        hasError = true;
                        hasAllDates = false;
                    }
                    if (DateTime.TryParse(row.ExpirationDate, out expirationDate))
                        expirationDate = DateUtilities.ConvertToDateTime(row.ExpirationDate, "00:00");
                    else
                    {
                        MsgList.Add(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_ExpirationtDateshouldbevaliddate_1, new[] { rid }));
                        hasError = true;
                        hasAllDates = false;
                    }

                    // Order is compared only when all three dates parsed. The rule is
                    // InitialCertDate ≤ StartDate ≤ ExpirationDate; equal dates pass, but an
                    // initial date one day after the start date fails.
                    if (hasAllDates)
                    {
                        if (initialCertDate > startDate)
                        {
                            MsgList.Add(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_InitialCertDateFormattedshouldnotbelaterthanStartDate_1, new[] { rid }));
                            hasError = true;
                        }
                        if (startDate > expirationDate)
                        {
                            MsgList.Add(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_ExpirationDateFormattedshouldnotbeearlierthanStartDate_1, new[] { rid }));
                            hasError = true;
                        }
                    }
                }
            }

            // Active and IsManager may be empty, "1" or "0". Any other text, including "true", is
            // rejected.
            if (!string.IsNullOrEmpty(row.Active))
            {
                if (!row.Active.Equals("1") && !row.Active.Equals("0"))
                {
                    MsgList.Add(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_Activeshouldbetrueorfalse_1, new[] { rid }));
                    hasError = true;
                }
            }
            if (!string.IsNullOrEmpty(row.IsManager))
            {
                if (!row.IsManager.Equals("1") && !row.IsManager.Equals("0"))
                {
                    MsgList.Add(LabelMgr.GetParameterizedLabel(MsgConstants.Msg_IsManagershouldbetrueorfalse_1, new[] { rid }));
                    hasError = true;
                }
            }
            if (!hasError)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creates operators for rows whose OperatorID has no case-insensitive match among cached
        /// operator codes. The built OperatorDOs are passed to OperatorMgr.AddOperators in a single
        /// call and returned, and the caller counts them as added.
        /// </summary>
        private List<BaseDO> _InsertNewOperators(List<CertificationDataRow> inputList, DataAccessor da)
        {
            var newOperatorRows =
                from i in inputList
                join o in DataCache.Instance.Operators on i.OperatorID.ToUpper() equals o.Code.ToUpper() into ljoin
                from l in ljoin.DefaultIfEmpty()
                where l == null
                select i;
            var unAssigned = DataCache.Instance.UnassignedLocation;
            List<BaseDO> newOperators = new List<BaseDO>();
            var oprMgr = new OperatorMgr();
            List<BaseDO> manOperators = new List<BaseDO>();
            var loginName = UserRoleMgr.GetCurrentLoginUserID();

            // Several rows may share an OperatorID when their device models differ; this list
            // makes only the first such row create the operator.
            List<string> addedOperators = new List<string>();

            foreach (var newOp in newOperatorRows)
            {
                if (!addedOperators.Contains(newOp.OperatorID))
                {
                    if (string.IsNullOrEmpty(newOp.HomeLocation))
                    {
                        // Writes back to the input row, so the later update pass sees "Unassigned"
                        // too. The name lookup then falls back to the unassigned location's ID if
                        // no location has that name.
                        newOp.HomeLocation = "Unassigned";
                    }
                    // Every new operator gets the role named "USER" (any case), if one exists in
                    // the cache.
                    var role = DataCache.Instance.Roles.Where(c => c.Name.ToUpper() == "USER").FirstOrDefault();
                    // The manager is looked up by exact code in the cache as it was refreshed
                    // before validation.
                    var manager = DataCache.Instance.Operators.Where(c => c.Code == newOp.MgrOperatorID).FirstOrDefault();
                    var homeLocation = DataCache.Instance.Locations.Where(c => c.Name.ToUpper() == newOp.HomeLocation.ToUpper()).FirstOrDefault();
                    var newOpr = new OperatorDO();
                    newOpr.SetState(DOState.New, true);
                    newOpr.FirstName = newOp.FirstName;
                    newOpr.MiddleName = newOp.MiddleName;
                    newOpr.LastName = newOp.LastName;
                    newOpr.HomelocationPKID = (homeLocation != null) ? homeLocation.ID : unAssigned.ID;
                    newOpr.Lockout = false;
                    newOpr.Code = newOp.OperatorID;
                    newOpr.CUDCode = (short)CUDCode.Insert;
                    newOpr.IncrIndicatorTime = DateTimeOffset.Now;
                    if (role != null)
                    {
                        newOpr.RoleByOperators = new List<RoleByOperatorDO>();
                        newOpr.RoleByOperators.Add(new RoleByOperatorDO { Operator = newOpr, Role = role, CreateTime = DateTime.Now });
                    }

                    if (manager != null)
                    {
                        newOpr.ManagerPKID = manager.ID;
                    }
                    newOpr.Email = newOp.Email;
                    var man = false;
                    // Only "1" makes the operator a manager; "0" and empty both give false.
                    if (newOp.IsManager.Equals("1"))
                    {
                        man = true;
                    }
                    else
                    {
                        man = false;
                    }
                    newOpr.IsManager = man;
                    newOpr.WorkPhone = newOp.WorkPhone;
                    newOpr.UpdateTime = DateTimeOffset.Now;
                    newOpr.Certifications = new List<CertificationDO>();
                    // Empty or "1" means active ("Y"); "0" means inactive ("N").
                    if (string.IsNullOrEmpty(newOp.Active))
                    {
                        newOpr.Active = "Y";
                    }
                    else if (newOp.Active.Equals("1"))
                    {
                        newOpr.Active = "Y";
                    }
                    else
                    {
                        newOpr.Active = "N";
                    }

                    // An operator created as inactive is stored with the delete CUD code and
                    // locked out.
                    if (newOpr.Active == "N")
                    {
                        newOpr.CUDCode = (short)CUDCode.Delete;
                        newOpr.Lockout = true;
                    }

                    // A facility link is added only for a real home location that has a Facility
                    // ancestor; GetFacilityPKID returns -1 otherwise, and then no link is made.
                    if (newOpr.HomelocationPKID != unAssigned.ID)
                    {
                        var facId = GetFacilityPKID(Convert.ToInt64(newOpr.HomelocationPKID));
                        if (facId != -1)
                        {
                            var opLocationList = new List<OperatorByLocationDO>();
                            var newOpLoc = new OperatorByLocationDO() { FacilityLocPKID = GetFacilityPKID(Convert.ToInt64(newOpr.HomelocationPKID)), 
                                CUDCode = (short)CUDCode.Insert, Operator = newOpr, UpdateTime = DateTime.Now, CreateTime = DateTime.Now };
                            newOpLoc.SetState(DOState.New, false);
                            opLocationList.Add(newOpLoc);
                            newOpr.OperatorByLocations = opLocationList;
                        }
                    }

                    addedOperators.Add(newOpr.Code);
                    newOperators.Add(newOpr);
                }
            }
            oprMgr.AddOperators(newOperators, da, loginName);
            return newOperators;
        }

        /// <summary>
        /// Builds CertificateDTOs for rows whose (operator code, device description) pair, compared
        /// in upper case, has no cached certification. Rows whose operator is missing from the
        /// freshly refreshed operator cache are dropped by the inner join. Each remaining row is
        /// validated again, numbered from 1, and any messages this produces also land in MsgList.
        /// </summary>
        private List<CertificateDTO> _CreateNewOperatorCertifications(List<CertificationDataRow> newCertificationList, DataAccessor da)
        {
            List<CertificateDTO> allInsertCerts = new List<CertificateDTO>();
            var noExistingCert =
                from n in newCertificationList
                join c in DataCache.Instance.Certifications
                    on new { Operator = n.OperatorID.ToUpper(), DeviceModel = n.DeviceModel.ToUpper() }
                    equals new { Operator = c.Operator.Code.ToUpper(), DeviceModel = c.DeviceModel.Description.ToUpper() } into ljoin
                from l in ljoin.DefaultIfEmpty()
                where l == null
                select n;

            var join = from r in noExistingCert.ToList()
                       join o in DataCache.Instance.Operators on r.OperatorID.ToUpper() equals o.Code.ToUpper()
                       select new _CertRowsOperators() { CertificationDataRow = r, Operator = o };
            int rowId = 0;
            foreach (var row in join)
            {

                rowId++;
                if (_IsValidRow(row.CertificationDataRow, rowId))
                {
                    var deviceModel = DataCache.Instance.DeviceModels.Where(m => string.Compare(m.Description, row.CertificationDataRow.DeviceModel, true) == 0).FirstOrDefault();
                    if (deviceModel != null)
                    {
                        var expirationDateTime = DateUtilities.ConvertToDateTime(row.CertificationDataRow.ExpirationDate, "00:00");
                        var initialCertDateTime = DateUtilities.ConvertToDateTime(row.CertificationDataRow.InitialCertDate, "00:00");
                        var startDateTime = DateUtilities.ConvertToDateTime(row.CertificationDataRow.StartDate, "00:00");
                        // The role is matched by exact name against row.Role, which _FillInputData
                        // always sets to "USER".
                        var role = DataCache.Instance.Roles.Where(c => c.Name == row.CertificationDataRow.Role).FirstOrDefault();
                        var opr = row.Operator;
                        var certificate = new CertificateDTO
                        {
                            OperatorPKID = opr.ID.ToString(),
                            RolePKID = role.ID.ToString(),
                            DeviceModelPKID = deviceModel.ID.ToString(),
                            DeviceModelName = deviceModel.Name,
                            LockOut = opr.Active == "N" ? "true" : "false",
                            InitialCertificationDate = initialCertDateTime.ToString(),
                            StartDate = startDateTime.ToString(),
                            ExpiredDate = expirationDateTime.ToString(),
                            InitialCert = "true",
                            Status = "Certified",
                            CertificationMethod = "Group",
                        };
                        allInsertCerts.Add(certificate);
                    }
                }
            }
            return allInsertCerts;
        }

        /// <summary>
        /// Applies each row to the existing operator with the same code (ignoring case), writes
        /// audit details, and saves all operators in one SaveChanges. It also outputs certificate
        /// changes for devices the operator already holds. Every matched row is counted, whether or
        /// not anything changed.
        /// </summary>
        private List<BaseDO> _UpdateExistingOperators(List<CertificationDataRow> inputList, DataAccessor da, out List<CertificateDTO> updateCerts)
        {
            // Refreshed first so the join sees the operator table as it stands after
            // _InsertNewOperators.
            DataCache.Instance.Refresh(da, DataCache.DataType.Operators);
            var loginName = UserRoleMgr.GetCurrentLoginUserID();
            var updateOperatorRows =
                from i in inputList
                join o in DataCache.Instance.Operators on i.OperatorID.ToUpper() equals o.Code.ToUpper()
                select new _CertRowsOperators() { CertificationDataRow = i, Operator = o };
            updateCerts = new List<CertificateDTO>();
            List<DetailInfoDTO> detailDTO;
            var unAssigned = DataCache.Instance.UnassignedLocation;
            List<BaseDO> updateOperators = new List<BaseDO>();
            var oprMgr = new OperatorMgr();
            bool hasUpdated = false;
            // Ordered by IsManager, which puts null first, then non-managers, then managers.
            foreach (var updateOp in updateOperatorRows.OrderBy(x => x.Operator.IsManager))
            {
                detailDTO = new List<DetailInfoDTO>();
                if (string.IsNullOrEmpty(updateOp.CertificationDataRow.HomeLocation))
                {
                    updateOp.CertificationDataRow.HomeLocation = "Unassigned";
                }
                var active = "N";
                if (updateOp.CertificationDataRow.Active == "1" || string.IsNullOrEmpty(updateOp.CertificationDataRow.Active))
                {
                    active = "Y";
                }

                // The manager is loaded from the database with OverwriteChanges rather than from
                // the cache, matching the exact code.
                var manager = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(x => x.Code == updateOp.CertificationDataRow.MgrOperatorID).FirstOrDefault();
                var homeLocation = DataCache.Instance.Locations.Where(c => c.Name.ToUpper() == updateOp.CertificationDataRow.HomeLocation.ToUpper()).FirstOrDefault();
                var homeLoc = (homeLocation != null) ? homeLocation : unAssigned;
                var opr = updateOp.Operator;
                opr.SetState(DOState.Update, true);
                // Captures the current home location before HomelocationPKID is overwritten below;
                // a null navigation counts as unassigned.
                var assignedLoc = (opr.HomeLocation != null) ? opr.HomeLocation : unAssigned;

                if (auditMgr.HasUpdateOldToNew(opr.FirstName, updateOp.CertificationDataRow.FirstName))
                {
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.FirstName, opr.FirstName, updateOp.CertificationDataRow.FirstName));
                    hasUpdated = true;
                }
                if (auditMgr.HasUpdateOldToNew(opr.MiddleName, updateOp.CertificationDataRow.MiddleName))
                {
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.MiddleName, opr.MiddleName, updateOp.CertificationDataRow.MiddleName));
                    hasUpdated = true;
                }
                if (auditMgr.HasUpdateOldToNew(opr.LastName, updateOp.CertificationDataRow.LastName))
                {
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.LastName, opr.LastName, updateOp.CertificationDataRow.LastName));
                    hasUpdated = true;
                }
                opr.HomelocationPKID = (homeLocation != null) ? homeLocation.ID : unAssigned.ID;
                // On a change of home location, the facility links are reconciled. Moving from a
                // location under facility F1 to one under F2 marks the F1 link as deleted and
                // reinserts the F2 link, reviving an existing one or adding a new one. If both
                // locations share a facility, the links are left alone.
                if (homeLoc.ID != assignedLoc.ID)
                {
                    var origHomeLocName = (assignedLoc.Name == "Unassigned") ? CommonLabelConstants.Unassigned : assignedLoc.Name;
                    var newHomeLocName = (homeLoc.Name == "Unassigned") ? CommonLabelConstants.Unassigned : homeLoc.Name;
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.HomeLocation, origHomeLocName, newHomeLocName));
                    hasUpdated = true;
                    var exists = false;
                    var newFacility = GetFacilityPKID(homeLoc.ID);
                    var oldFacility = GetFacilityPKID(assignedLoc.ID);

                    foreach (var opLoc in opr.OperatorByLocations)
                    {                        
                        if (newFacility == oldFacility)
                        {
                            exists = true;
                            continue;
                        }
                        if (opLoc.FacilityLocPKID == newFacility && homeLoc.ID != unAssigned.ID)
                        {
                            if (opLoc.CUDCode == (short)CUDCode.Delete)
                            {
                                opLoc.CUDCode = (short)CUDCode.Insert;
                                opLoc.UpdateTime = DateTime.Now;
                                opr.IncrIndicatorTime = DateTimeOffset.Now;
                            }                            
                            exists = true;
                        }
                        else if (assignedLoc.ID != unAssigned.ID && opLoc.FacilityLocPKID == oldFacility)
                        {
                            if (opLoc.CUDCode != (short)CUDCode.Delete)
                            {
                                opLoc.CUDCode = (short)CUDCode.Delete;
                                opLoc.UpdateTime = DateTime.Now;
                                opr.IncrIndicatorTime = DateTimeOffset.Now;
                            }
                        }
                    }
                    // A new link is added only when no existing link matched and the new home is
                    // not unassigned.
                    if (!exists && homeLoc.ID != unAssigned.ID)
                    {
                        var newOpLoc = new OperatorByLocationDO() 
                        {
                            FacilityLocPKID = newFacility, CUDCode = (short)CUDCode.Insert, 
                            UpdateTime = DateTime.Now, CreateTime = DateTime.Now
                        };
                        opr.OperatorByLocations.Add(newOpLoc);
                        opr.IncrIndicatorTime = DateTimeOffset.Now;
                    }
                }
                if (manager != null)
                {
                    opr.ManagerPKID = manager.ID;
                }
                // Email, manager flag and work phone changes are audited, but only name, home
                // location and Active changes below set the CUD code and timestamps.
                if (auditMgr.HasUpdateOldToNew(opr.Email, updateOp.CertificationDataRow.Email))
                {
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.Email, opr.Email, updateOp.CertificationDataRow.Email));
                }
                bool curIsManager = false;
                if (!updateOp.CertificationDataRow.IsManager.IsNullOrEmpty() && updateOp.CertificationDataRow.IsManager.Equals("1"))
                {
                    curIsManager = true;
                }
                else
                {
                    curIsManager = false;
                }

                if (opr.IsManager != curIsManager)
                {
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.IsManager,
                        opr.IsManager.HasValue && opr.IsManager.Value ? CommonLabelConstants.Yes : CommonLabelConstants.No,
                        curIsManager ? CommonLabelConstants.Yes : CommonLabelConstants.No));
                }
                if (auditMgr.HasUpdateOldToNew(opr.WorkPhone, updateOp.CertificationDataRow.WorkPhone))
                {
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.WorkPhone, opr.WorkPhone, updateOp.CertificationDataRow.WorkPhone));
                }
                if (hasUpdated)
                {
                    opr.CUDCode = (short)CUDCode.Update;
                    opr.IncrIndicatorTime = DateTimeOffset.Now;
                    opr.UpdateTime = DateTimeOffset.Now;
                }
                // Deactivation locks every certification of the operator and sets the delete CUD
                // code; reactivation sets the update code.
                if (auditMgr.HasUpdateOldToNew(opr.Active, active))
                {
                    detailDTO.Add(auditMgr.ConstructDetailDTO(TemplateService.OperatorLabelConst.Active, opr.Active, active));
                    if (active == "N")
                    {
                        foreach (var cert in opr.Certifications)
                        {
                            cert.Lockout = true;
                        }
                    }
                    opr.IncrIndicatorTime = DateTimeOffset.Now;
                    opr.CUDCode = (short)((active == "N") ? CUDCode.Delete : CUDCode.Update);
                    opr.UpdateTime = DateTimeOffset.Now;
                }

                // The row values are copied only after all comparisons, because the audit checks
                // above must read the old values first.
                opr.FirstName = updateOp.CertificationDataRow.FirstName;
                opr.MiddleName = updateOp.CertificationDataRow.MiddleName;
                opr.LastName = updateOp.CertificationDataRow.LastName;
                opr.Email = updateOp.CertificationDataRow.Email;
                opr.IsManager = curIsManager;
                opr.WorkPhone = updateOp.CertificationDataRow.WorkPhone;
                opr.CreateTime = DateTimeOffset.Now;
                if (string.IsNullOrEmpty(updateOp.CertificationDataRow.Active))
                {
                    opr.Active = "Y";
                }
                else if (updateOp.CertificationDataRow.Active.Equals("1"))
                {
                    opr.Active = "Y";
                }
                else
                {
                    opr.Active = "N";
                }
                if (opr.Active == "N")
                {
                    opr.CUDCode = (short)CUDCode.Delete;
                    opr.Lockout = true;
                }
                // Certificate updates are built only when the device model exists and the operator
                // already has a certification for it.
                var deviceModel = DataCache.Instance.DeviceModels.Where(m => string.Compare(m.Description, updateOp.CertificationDataRow.DeviceModel, true) == 0).FirstOrDefault();
                if (deviceModel != null)
                {
                    if (opr.Certifications != null)
                    {
                        var certification = opr.Certifications.Where(c => c.DeviceModelPKID == deviceModel.ID).FirstOrDefault();
                        if (certification != null)
                        {
                            var certify = false;
                            var expirationDateTime = DateUtilities.ConvertToDateTime(updateOp.CertificationDataRow.ExpirationDate, "00:00");
                            var initialCertDateTime = DateUtilities.ConvertToDateTime(updateOp.CertificationDataRow.InitialCertDate, "00:00");
                            var startDateTime = DateUtilities.ConvertToDateTime(updateOp.CertificationDataRow.StartDate, "00:00");
                            var certificate = new CertificateDTO
                            {
                                OperatorPKID = opr.ID.ToString(),
                                RolePKID = DataCache.Instance.UserRole.ID.ToString(),
                                DeviceModelPKID = deviceModel.ID.ToString(),
                                DeviceModelName = deviceModel.Name,
                                LockOut = opr.Active == "Y" ? "false" : "true",
                                InitialCertificationDate = initialCertDateTime.ToString(),
                                StartDate = startDateTime.ToString(),
                                ExpiredDate = expirationDateTime.ToString(),
                                InitialCert = "true",
                                Status = "Certified",
                                CertificationMethod = "Group",
                            };

                            // Only active operators are checked. A certificate is queued when any
                            // stored date is missing or, formatted by ConvertToDateString, differs
                            // from the row's text. Inactive operators never queue one here.
                            if (opr.Active == "Y")
                            {
                                if (certification.OriginalCertDate == null || (certification.OriginalCertDate != null && DateUtilities.ConvertToDateString(certification.OriginalCertDate) != updateOp.CertificationDataRow.InitialCertDate))
                                    certify = true;

                                if (certification.StartDate == null || (certification.StartDate != null && DateUtilities.ConvertToDateString(certification.StartDate) != updateOp.CertificationDataRow.StartDate))
                                    certify = true;
                                // StartDate is replaced with the row's raw text instead of the
                                // converted DateTime string.
                                certificate.StartDate = updateOp.CertificationDataRow.StartDate;
                                if (certification.ExpirationDate == null || (certification.ExpirationDate != null && DateUtilities.ConvertToDateString(certification.ExpirationDate) != updateOp.CertificationDataRow.ExpirationDate))
                                    certify = true;
                            }
                            if (certify)
                                updateCerts.Add(certificate);
                        }
                    }
                }
                // An audit record is written only if some detail was collected. Its description
                // reads "First Middle Last: CODE".
                if (detailDTO.Count > 0)
                {
                    var operatorInfo = string.Format("{0}: {1}", opr.FirstName + " " + opr.MiddleName + " " + opr.LastName, opr.Code);
                    auditMgr.SaveAuditTrail(AuditTrailFunctionType.Operator, AuditTrailEventName.Operator_ModifyOperator, false, loginName, opr.ID.ToString(), operatorInfo, detailDTO);
                }
                updateOperators.Add(opr);
            }
            da.SaveChanges(updateOperators);
            return updateOperators;
        }

        private void _CleanInputRows(List<CertificationDataRow> inputList)
        {
            foreach (var row in inputList)
            {
                _CleanInputRow(row);
            }
        }

        /// <summary>
        /// Uses reflection to trim every public string property in place; a null value becomes an
        /// empty string. For example, "  Smith " becomes "Smith". This guarantees that the Length
        /// reads in _IsValidRow never see null.
        /// </summary>
        private void _CleanInputRow(CertificationDataRow row)
        {
            Type type = row.GetType();
            PropertyInfo[] propertyInfos = type.GetProperties();

            foreach (PropertyInfo x_property in propertyInfos)
            {
                if (string.Compare(x_property.PropertyType.FullName, typeof(String).FullName, true) == 0)
                {
                    object x_propertyValue = x_property.GetValue(row, null);
                    string x_trimedValue = (x_propertyValue ?? string.Empty).ToString().Trim();
                    x_property.SetValue(row, x_trimedValue, null);
                }
            }
        }

        /// <summary>
        /// The order matters. Rows are cleaned before validation, and the cache is refreshed so
        /// device models and operators are current. Validation must pass before anything is
        /// written. Operators and certifications are refreshed after the insert and update steps so
        /// the certificate join sees the new state. An early return leaves both counts at zero.
        /// </summary>
        private void _Row2DB(List<CertificationDataRow> inputList, DataAccessor da)
        { 
            var certificates = new List<CertificateDTO>();
            _CleanInputRows(inputList);
            DataCache.Instance.Refresh(da);
            if (!_AreRowsValid(inputList))
                return;

            OperatorMgr oprMgr = new OperatorMgr();
            auditMgr = new AuditTrailMgr();
            var newOpr = _InsertNewOperators(inputList, da);
            List<CertificateDTO> updateCerts;
            var updatedOpr = _UpdateExistingOperators(inputList, da, out updateCerts);
            _UpdateCount = updatedOpr.Count;

            DataCache.Instance.Refresh(da, DataCache.DataType.Operators);
            DataCache.Instance.Refresh(da, DataCache.DataType.Certifications);
            var insertCerts = _CreateNewOperatorCertifications(inputList, da);
            _AddCount = newOpr.Count;
            oprMgr.CreateImportedCertifications(updateCerts, insertCerts);
        }

        /// <summary>
        /// Updates one operator through OperatorMgr.Update from a row. When the home location moves
        /// under a different parent, the work locations become every "Dept" location under the new
        /// parent, plus existing facility links other than the old and new ones.
        /// </summary>
        static void UpdateExistingOperator(DataAccessor da, LocationDO unAssigned, OperatorMgr oprMgr, CertificationDataRow row, RoleDO role, OperatorDO opr, OperatorDO manager, LocationDO homeLocation)
        {
            var managerPKID = (manager == null) ? 0 : manager.ID;
            var isManager = false;
            // bool.TryParse accepts only "true" or "false" text in any case, so a value of "1"
            // yields false here.
            bool.TryParse(row.IsManager, out isManager);
            List<string> workLocationIDs = new List<string>();
            var homeLocId = unAssigned.ID;
            if (homeLocation != null)
            {
                homeLocId = homeLocation.ID;
                if ((homeLocation.ID != opr.HomeLocation.ID) && (homeLocation.LocationParent.ID != opr.HomeLocation.LocationParent.ID))
                {
                    List<LocationDO> workLocations = null;
                    workLocations = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => (c.LocationParent.ID == homeLocation.LocationParent.ID && c.LocationType.Name == "Dept")).ToList();

                    if (workLocations != null)
                    {
                        foreach (var loc in workLocations)
                        {
                            workLocationIDs.Add(loc.ID.ToString());
                        }
                    }
                    // the following will add the operator to use the existing work locations under the old parent location.
                    long oldFacility = opr.HomeLocation.LocationParent.ID;
                    var newFacility = homeLocation.LocationParent.ID;

                    foreach (var opLoc in opr.OperatorByLocations)
                    {
                        if (opLoc.FacilityLocPKID == oldFacility ||
                            opLoc.FacilityLocPKID == newFacility)
                        {
                            continue;
                        }
                        else
                        {
                            workLocationIDs.Add(opLoc.FacilityLocPKID.ToString());
                        }
                    }
                }
            }
            oprMgr.Update(opr.ID.ToString(), role.ID, homeLocId,
                 managerPKID, isManager, row.FirstName, row.MiddleName,
                 row.LastName, row.WorkPhone, opr.MobilePhone, opr.HomePhone,
                 row.Email, row.OperatorID, opr.Password, opr.RFID, workLocationIDs);
        }

        /// <summary>
        /// Builds an OperatorInformationDTO from a row and creates the operator through
        /// OperatorMgr.Add. It always creates the operator as active, with every "Dept" location
        /// under the home location's parent as a work location. The opr argument is replaced by the
        /// result.
        /// </summary>
        static OperatorDO CreateNewOperator(DataAccessor da, LocationDO unAssigned, OperatorMgr oprMgr, CertificationDataRow row, RoleDO role, OperatorDO opr, OperatorDO manager, LocationDO homeLocation)
        {
            OperatorInformationDTO oprInfo = new OperatorInformationDTO();
            oprInfo.FirstName = row.FirstName;
            oprInfo.MiddleName = row.MiddleName;
            oprInfo.LastName = row.LastName;
            oprInfo.HomeLocationID = (homeLocation != null) ? homeLocation.ID : unAssigned.ID;
            oprInfo.WorkLocationIDs = new List<string>();
            List<LocationDO> workLocations = null;
            if (homeLocation != null)
            {
                workLocations = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => (c.LocationParent.ID == homeLocation.LocationParent.ID && c.LocationType.Name == "Dept")).ToList();
                if (workLocations != null)
                {
                    foreach (var loc in workLocations)
                    {
                        oprInfo.WorkLocationIDs.Add(loc.ID.ToString());
                    }
                }
            }
            oprInfo.OperatorID = row.OperatorID;
            oprInfo.OperatorManagerID = (manager == null) ? 0 : manager.ID;
            oprInfo.Email = row.Email;
            bool man = false;
            bool.TryParse(row.IsManager, out man);
            oprInfo.IsManager = man;
            oprInfo.WorkPhone = row.WorkPhone;
            oprInfo.RoleID = (role == null) ? 0 : role.ID;
            oprInfo.Active = "Y";

            opr = oprMgr.Add(oprInfo, da);
            return opr;
        }

        /// <summary>
        /// Maps each row of cells by position. The columns are: first, middle and last name; home
        /// location; operator ID; manager ID; email; manager flag; work phone; device model;
        /// initial cert date; start date; expiration date; active. Short rows leave their later
        /// fields null. For example, a five-cell row fills only up to OperatorID.
        /// </summary>
        private void _FillInputData(List<List<String>> data)
        {
            int rowCount = 0;
            CertificationDataRow newOperator;
            foreach (List<String> nOperator in data)
            {
                rowCount = nOperator.Count;
                newOperator = new CertificationDataRow();
                newOperator.Role = "USER";                
                if (rowCount > 0)
                {
                    newOperator.FirstName = nOperator[0].Trim('"');
                }
                if (rowCount > 1)
                {
                    newOperator.MiddleName = nOperator[1].Trim('"');
                }
                if (rowCount > 2)
                {
                    newOperator.LastName = nOperator[2].Trim('"');
                }
                if (rowCount > 3)
                {
                    newOperator.HomeLocation = nOperator[3].Trim('"');
                }
                if (rowCount > 4)
                {
                    // Angle brackets are removed anywhere in the ID, while quotes are trimmed only
                    // at the ends.
                    newOperator.OperatorID = nOperator[4].Replace("<", string.Empty).Replace(">", string.Empty).Trim('"');
                }
                if (rowCount > 5)
                {
                    newOperator.MgrOperatorID = nOperator[5].Replace("<", string.Empty).Replace(">", string.Empty).Trim('"');
                }
                if (rowCount > 6)
                {
                    newOperator.Email = nOperator[6].Trim('"');
                }
                if (rowCount > 7)
                {
                    newOperator.IsManager = nOperator[7].Trim('"');
                }
                if (rowCount > 8)
                {
                    newOperator.WorkPhone = nOperator[8].Trim('"');
                }

                if (rowCount > 9)
                {
                    newOperator.DeviceModel = nOperator[9].Trim('"');
                }
                if (rowCount > 10)
                {
                    newOperator.InitialCertDate = nOperator[10].Trim('"');
                }
                if (rowCount > 11)
                {
                    newOperator.StartDate = nOperator[11].Trim('"');
                }
                if (rowCount > 12)
                {
                    newOperator.ExpirationDate = nOperator[12].Trim('"');
                }
                if (rowCount > 13)
                {
                    newOperator.Active = nOperator[13].Trim('"');
                }             
                _InputData.Add(newOperator);
            }
        }

        /// <summary>
        /// One spreadsheet row, held as raw text; every value is checked and converted later.
        /// </summary>
        class CertificationDataRow
        {
            public string FirstName { get; set; }
            public string MiddleName { get; set; }
            public string LastName { get; set; }
            public string HomeLocation { get; set; }
            public string OperatorID { get; set; }
            public string MgrOperatorID { get; set; }
            public string Email { get; set; }
            public string IsManager { get; set; }
            public string WorkPhone { get; set; }
            public string Role { get; set; }
            public string DeviceModel { get; set; }
            public string InitialCertDate { get; set; }
            public string StartDate { get; set; }
            public string ExpirationDate { get; set; }
            public string Active { get; set; }
        }

        /// <summary>
        /// Pairs an input row with the cached operator it joined to.
        /// </summary>
        class _CertRowsOperators
        {
            public CertificationDataRow CertificationDataRow { get; set; }
            public OperatorDO Operator { get; set; }
        }

        /// <summary>
        /// Loads the length limits from the application cache. Each indexer throws if its key is
        /// absent.
        /// </summary>
        static void GetOperatorValidationRules()
        {
            IDictionary<string, CachedItemDTO> validationItemMap = AppCacheMgr.GetInstance().GetCachedValidationItemMap();
            var key = "OperatorDOFirstName";
            firstName = validationItemMap[key];
            key = "OperatorDOLastName";
            lastName = validationItemMap[key];
            key = "OperatorDOMiddleName";
            middleName = validationItemMap[key];
            key = "OperatorDOWorkPhone";
            workPhone = validationItemMap[key];

            IDictionary<string, CachedItemDTO> configItemMap = AppCacheMgr.GetInstance().GetCachedConfigItemMap();
            key = "OperatorIDMaxLength";
            operatorID = configItemMap[key];
        }

        /// <summary>
        /// Walks up LocationParent from the given location and returns the ID of the first ancestor
        /// whose type is "Facility". The starting location itself is never tested. The result is -1
        /// when the ID is not cached or no facility is found. For example, Dept → Building →
        /// Facility returns the Facility's ID.
        /// </summary>
        public static long GetFacilityPKID(long HomelocationPKID)
        {
            long facilityPKID = -1;
            var loc = DataCache.Instance.Locations.FirstOrDefault(x => x.ID == HomelocationPKID);
            if (loc == null)
            {
                return facilityPKID;
            }
            LocationDO curLoc = null;
            while ((curLoc = loc.LocationParent) != null)
            {
                loc = curLoc;
                if (loc.LocationType.Name.Equals("Facility"))
                {
                    facilityPKID = loc.ID;
                    break;
                }
            }
            return facilityPKID;
        }
    }
}

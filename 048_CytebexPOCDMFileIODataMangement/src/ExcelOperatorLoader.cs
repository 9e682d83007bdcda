/*
 * Turns the rows of an uploaded spreadsheet into operator records, adding rows whose code is not
 * yet in the database and updating those whose code is. ExcelLoad fixes the order: cells become
 * row objects, every stored operator is mapped by code, then codes that rows name as a manager but
 * the database lacks are gathered and used to split the rows into two lists. The manager list is
 * saved before the other, so a row's manager lookup can find a manager created from the same file.
 * Length limits for four fields are read once from the application cache by the static
 * constructor. Messages for rejected rows and the final count collect in MsgList.
 */
#region Namespace

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.UserServerUIService;

#endregion

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ExcelOperatorLoader : BaseDataLoader
    {
        /// <summary>
        /// Loads the Operator list in to the system.
        /// </summary>
        /// <param name="entity">the uploaded file.</param>
        public override List<String> ExcelLoad(FileEntity entity)
        {
            // One accessor is shared by every step, so all lookups and saves in this load go
            // through it.
            var da = new DataAccessor();
            _FillInputData(entity.ContentData);
            _PrepareDBDic(da);
            // Must run after _PrepareDBDic, because a manager code only counts as new when the
            // database map lacks it.
            _FindNewManagerCodeList();
            foreach (var row in _InputDate)
            {
                _FilteredRow(row, da);
            }
            // Manager rows go first. Say row A has code M1, which is not stored, and row B names
            // M1 as its manager: A is in _ManagerList and is saved first, so when B is processed
            // the database lookup of M1 finds A and B gets A's ID instead of 0.
            int count = 0;
            count += _Row2DB_v2(_ManagerList, da);
            count += _Row2DB_v2(_NonManagerList, da);
            // The message gets the saved count and the total row count, for example 5 and 7 when
            // two rows failed validation or had no location.
            MsgList.Add(GlobalMgr.Localize("Msg_UploadUpdateSuccess_2", count.ToString(), _InputDate.Count.ToString()));
            return MsgList;
        }

        #region private utils
        /// <summary>
        /// store input data that convert from json format for database.
        /// </summary>
        private List<ExcelOperatorDataRow> _InputDate = new List<ExcelOperatorDataRow>();

        /// <summary>
        /// the cached manager code list. it is used for optimation records filtered.
        /// </summary>
        private List<string> _NewManagerCodeList = new List<string>();

        // order the manager appearred at the prefix of the json string. It  wil help to resolve data consistency problem.
        private List<ExcelOperatorDataRow> _NonManagerList = new List<ExcelOperatorDataRow>();
        /// <summary>
        /// Rows whose own code is a manager code not yet in the database; the other rows go to
        /// _NonManagerList.
        /// </summary>
        private List<ExcelOperatorDataRow> _ManagerList = new List<ExcelOperatorDataRow>();
        /// <summary>
        /// map from code to operator orm object.
        /// </summary>
        private IDictionary<string, OperatorDO> _DicDBTable = new Dictionary<string, OperatorDO>();
        /// <summary>
        /// Cached rules shared by all instances; each Value is read as a ValidationJSONDTO whose
        /// StringLength is a numeric string.
        /// </summary>
        private static CachedItemDTO firstName;
        private static CachedItemDTO lastName;
        private static CachedItemDTO middleName;
        private static CachedItemDTO workPhone;
        /// <summary>
        /// Collects both the per-field rejection messages and the final summary, and is returned by
        /// ExcelLoad.
        /// </summary>
        private List<String> MsgList = new List<String>();
        /// <summary>
        /// Runs once, before the first use of the class; a missing rule key makes the dictionary
        /// indexer throw and the type fails to initialise.
        /// </summary>
        static ExcelOperatorLoader()
        {
            GetOperatorValidationRules();
        }

        /// <summary>
        /// The location that the row names as its home location, or "Unassigned" where no location has
        /// that name.
        /// </summary>
        private static LocationDO _HomeLocation(ExcelOperatorDataRow row, DataAccessor da)
        {
            // Each call runs fresh queries with OverwriteChanges, so entity values come from the
            // database; null is returned only when neither the named location nor "Unassigned"
            // exists.
            return da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == row.HomeLocation).FirstOrDefault()
                ?? da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "Unassigned").FirstOrDefault();
        }

        /// <summary>
        /// Returns false when any of first, last or middle name or work phone is longer than its
        /// cached limit. All four are checked even after one fails, so each overlong value gets its
        /// own message; with a limit of "50", a 51-character first name adds one message and
        /// rejects the row.
        /// </summary>
        private bool IsValidRow(ExcelOperatorDataRow row) 
        {
            var tempBool = false;
            var fNameValidationDTO = firstName.Value as ValidationJSONDTO;
            // The limit is parsed from its string form on every call.
            if (row.FirstName.Length > int.Parse(fNameValidationDTO.StringLength))
            {
                MsgList.Add(row.FirstName + " exceeds maximum length of " + fNameValidationDTO.StringLength);
                tempBool = true;
            }
            var lNameValidationDTO = lastName.Value as ValidationJSONDTO;
            if (row.LastName.Length > int.Parse(lNameValidationDTO.StringLength))
            {
                MsgList.Add(row.LastName + " exceeds maximum length of " + lNameValidationDTO.StringLength);
                tempBool = true;
            }
            var mNameValidationDTO = middleName.Value as ValidationJSONDTO;
            if (row.MiddleName.Length > int.Parse(mNameValidationDTO.StringLength))
            {
                MsgList.Add(row.MiddleName + " exceeds maximum length of " + mNameValidationDTO.StringLength);
                tempBool = true;
            }
            var workPValidationDTO = workPhone.Value as ValidationJSONDTO;
            if (row.WorkPhone.Length > int.Parse(workPValidationDTO.StringLength))
            {
                MsgList.Add(row.WorkPhone + " exceeds maximum length of " + workPValidationDTO.StringLength);
                tempBool = true;
            }
            // validation failed
            if (tempBool)
            {
                return false;
            }
            // validation succeeded
            return true;
        }

        /// <summary>
        /// Saves the operators of the input list that are not in the database yet.
        /// </summary>
        /// <param name="rows">the input data list.</param>
        /// <param name="da">dataAccessor</param>
        /// <returns>the records count.</returns>
        private int _ProcessNewOperators(List<ExcelOperatorDataRow> rows, DataAccessor da)
        {
            OperatorMgr opMrg = new OperatorMgr();
            // Rows count as new against the map built before any save, so operators added here are
            // not seen as existing by the later update pass.
            var updateRows = rows.Where(r => !_DicDBTable.ContainsKey(r.Code)); 
            List<BaseDO> operators = new List<BaseDO>();
            int successfulCount = 0;
            OperatorDO tempManager;
            LocationDO tempLocation;
            OperatorInformationDTO tempOpDTO;
            foreach (var row in updateRows)
            {
                if (IsValidRow(row))
                {
                    // A manager code that matches no stored operator, including an empty one,
                    // leaves the manager ID at 0.
                    tempManager = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code == row.ManagerCode).FirstOrDefault();
                    tempLocation = _HomeLocation(row, da);
                    // A row with no usable location is skipped without a message and is not
                    // counted.
                    if (tempLocation == null)
                    {
                        continue;
                    }
                    successfulCount++;
                    tempOpDTO = new OperatorInformationDTO();
                    tempOpDTO.FirstName = row.FirstName;
                    tempOpDTO.MiddleName = row.MiddleName;
                    tempOpDTO.LastName = row.LastName;
                    tempOpDTO.WorkPhone = row.WorkPhone;
                    tempOpDTO.Email = row.Email;
                    tempOpDTO.OperatorID = row.Code;
                    tempOpDTO.OperatorManagerID = tempManager == null ? 0 : tempManager.ID;
                    tempOpDTO.HomeLocationID = tempLocation.ID;
                    // Every imported operator gets role 1.
                    tempOpDTO.RoleID = 1;
                    // Each operator is saved as it is read, so a later row that names it as its
                    // manager finds it.
                    operators.Add(opMrg.Add(tempOpDTO, da));
                }
            }
            // The saved rows are passed on in one call, which also happens when the list is empty.
            opMrg.AddOperators(operators, da, UserRoleMgr.GetCurrentLoginUserID());
            return successfulCount;
        }

        /// <summary>
        /// Updates the rows whose code was in the database when the map was built, using the same
        /// validation, manager and location rules as the add path, and returns how many were
        /// updated.
        /// </summary>
        private int _ProcessUpdateOperators(List<ExcelOperatorDataRow> rows, DataAccessor da)
        {
            OperatorMgr opMrg = new OperatorMgr();
            var updateRows = rows.Where(r => _DicDBTable.ContainsKey(r.Code));
            List<OperatorInformationDTO> operators = new List<OperatorInformationDTO>();
            int successfulCount = 0;
            OperatorDO tempManager;
            OperatorDO operatorFound;
            LocationDO tempLocation;
            foreach (var row in updateRows)
            {
                if (IsValidRow(row))
                {
                    // The stored operator is reloaded by code to get its ID for the update call.
                    operatorFound = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code == row.Code).FirstOrDefault();
                    tempManager = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code == row.ManagerCode).FirstOrDefault();
                    tempLocation = _HomeLocation(row, da);
                    if (tempLocation == null)
                    {
                        continue;
                    }
                    // The ID is passed as a string, role is fixed at 1, and the null arguments
                    // cover fields the spreadsheet does not carry.
                    opMrg.Update(operatorFound.ID.ToString(), 1, tempLocation.ID, tempManager == null ? 0 : tempManager.ID, false, row.FirstName, row.MiddleName, row.LastName, row.WorkPhone, null, null, row.Email, null, null,
                                null, null, UserRoleMgr.GetCurrentLoginUserID());
                    successfulCount++;
                }
                else
                    continue;
            }
            return successfulCount;
        }

        /// <summary>
        /// For one list, adds the new codes first and then updates the known ones; the result is
        /// the sum of both counts.
        /// </summary>
        private int _Row2DB_v2(List<ExcelOperatorDataRow> inputList, DataAccessor da)
        {
            int totalRows = 0;
            totalRows += _ProcessNewOperators(inputList, da);
            totalRows += _ProcessUpdateOperators(inputList, da);
            return totalRows;
        }

        /// <summary>
        /// Saves the input list to database. it will add a new records or update an origional record.
        /// </summary>
        /// <param name="inputList">the input data list.</param>
        /// <param name="da">dataAccessor</param>
        /// <returns>the records count.</returns>
        private int _Row2DB(List<ExcelOperatorDataRow> inputList, DataAccessor da)
        {
            // Single-pass form: each row is validated inline, then added with the current user's
            // ID when its code is not in the map, or updated when it is and the stored record is
            // found.
            int updateCount = 0;
            int addCount = 0;
            var opDTOMgr = new OperatorMgr();
            var updateInput = new List<DetailInfoDTO>();
            var operatorMgr = new AuditTrailMgr();
            var detailAudits = new List<AuditTrailDTO>();
            var auditTrailList = new List<AuditTrailDTO>();
            foreach (var row in inputList)
            {
                bool tempBool = false;
                var fNameValidationDTO = firstName.Value as ValidationJSONDTO;
                if (row.FirstName.Length > int.Parse(fNameValidationDTO.StringLength))
                {
                    MsgList.Add(row.FirstName + " exceeds maximum length of " + fNameValidationDTO.StringLength);
                    tempBool = true;
                }
                var lNameValidationDTO = lastName.Value as ValidationJSONDTO;
                if (row.LastName.Length > int.Parse(lNameValidationDTO.StringLength))
                {
                    MsgList.Add(row.LastName + " exceeds maximum length of " + lNameValidationDTO.StringLength);
                    tempBool = true;
                }
                var mNameValidationDTO = middleName.Value as ValidationJSONDTO;
                if (row.MiddleName.Length > int.Parse(mNameValidationDTO.StringLength))
                {
                    MsgList.Add(row.MiddleName + " exceeds maximum length of " + mNameValidationDTO.StringLength);
                    tempBool = true;
                }
                var workPValidationDTO = workPhone.Value as ValidationJSONDTO;
                if (row.WorkPhone.Length > int.Parse(workPValidationDTO.StringLength))
                {
                    MsgList.Add(row.WorkPhone + " exceeds maximum length of " + workPValidationDTO.StringLength);
                    tempBool = true;
                }
                // validation failed
                if(tempBool)
                {
                    continue;
                }
                // Manager is looked up in the database by code; as in the other paths, no match
                // gives manager ID 0.
                var manager = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code == row.ManagerCode).FirstOrDefault();
                var location = _HomeLocation(row, da);

                if (location != null)
                {
                    if (!_DicDBTable.ContainsKey(row.Code))
                    {
                        var newOp = new OperatorInformationDTO();
                        newOp.FirstName = row.FirstName;
                        newOp.MiddleName = row.MiddleName;
                        newOp.LastName = row.LastName;
                        newOp.WorkPhone = row.WorkPhone;
                        newOp.Email = row.Email;
                        newOp.OperatorID = row.Code;
                        newOp.OperatorManagerID = manager == null ? 0 : manager.ID;
                        newOp.HomeLocationID = location.ID;
                        newOp.RoleID = 1;
                        // Each new operator is saved one at a time, together with the current
                        // user's ID.
                        opDTOMgr.Add(newOp, da, UserRoleMgr.GetCurrentLoginUserID());
                        addCount++;
                    }
                    else
                    {
                        var opFound = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Code == row.Code).FirstOrDefault();
                        // An update happens only when the stored operator can be reloaded;
                        // otherwise the row is dropped uncounted.
                        if (opFound != null)
                        {
                            opDTOMgr.Update(opFound.ID.ToString(),1, location.ID, manager == null ? 0 : manager.ID, false, row.FirstName, row.MiddleName, row.LastName, row.WorkPhone, null, null, row.Email , null, null,
                                null, null, UserRoleMgr.GetCurrentLoginUserID());
                            updateCount++;
                        }
                    }
                }
            }

            return updateCount + addCount;
        }

        /// <summary>
        ///  find the cached new manager code from the input wrapped.
        /// </summary>
        private void _FindNewManagerCodeList()
        {
            // A code named by several rows is added once per row; duplicates are harmless because
            // the list is only used with Contains.
            foreach (var row in _InputDate)
            {
                if (!String.IsNullOrEmpty(row.ManagerCode))
                {
                    if (!_DicDBTable.ContainsKey(row.ManagerCode))
                    {
                        _NewManagerCodeList.Add(row.ManagerCode);
                    }
                }
            }
        }

        /// <summary>
        /// put the origianl operator record to the managerlist or non-manager list.
        /// </summary>
        /// <param name="row">the original input row.</param>
        private void _FilteredRow(ExcelOperatorDataRow row, DataAccessor da)
        {
            // Membership is decided by the row's own code, not its manager code; the check is a
            // linear scan of the list.
            if (_NewManagerCodeList.Contains(row.Code))
            {
                _ManagerList.Add(row);
            }
            else
            {
                _NonManagerList.Add(row);
            }
        }

        /// <summary>
        /// preparing the map for insert and update the operators.
        /// </summary>
        /// <param name="da"></param>
        private void _PrepareDBDic(DataAccessor da)
        {
            OperatorDO tempManager;
            // Loads every stored operator, inactive ones included; rows with a null code are left
            // out and, for a repeated code, only the first record is kept.
            var dbList = da.Load<OperatorDO>(new OperatorDO());
            // all user/operator codes loaded from database (including inactives).
            foreach (var row in dbList)
            {
                if (row.Code != null)
                {
                    tempManager = null;
                    if (!_DicDBTable.TryGetValue(row.Code, out tempManager))
                    {
                        _DicDBTable.Add(row.Code, row);
                    }
                }
            }
        }

        /// <summary>
        /// Mapping the raw data to DataRow object.
        /// </summary>
        /// <param name="data">raw data</param>
        private void _FillInputData(List<List<string>> data)
        {
            // Each inner list must hold at least eight cells in this order: first name, last name,
            // middle name, code, email, work phone, manager code, home location; fewer cells make
            // the indexer throw. Trim removes only surrounding double quotes, so a cell holding
            // "Ann" in quotes becomes Ann while spaces stay.
            ExcelOperatorDataRow tempRow;
            foreach (var row in data)
            {
                tempRow = new ExcelOperatorDataRow();
                tempRow.FirstName = row[0].Trim(new char[] { '"' });
                tempRow.LastName = row[1].Trim(new char[] { '"' });
                tempRow.MiddleName = row[2].Trim(new char[] { '"' });
                tempRow.Code = row[3].Trim(new char[] { '"' });
                tempRow.Email = row[4].Trim(new char[] { '"' });
                tempRow.WorkPhone = row[5].Trim(new char[] { '"' });
                tempRow.ManagerCode = row[6].Trim(new char[] { '"' });
                tempRow.HomeLocation = row[7].Trim(new char[] { '"' });
                _InputDate.Add(tempRow);
            }
        }

        private static void GetOperatorValidationRules()
        {
            // The four rules are taken from the cached validation map by key; the class cannot
            // work without them.
            IDictionary<string, CachedItemDTO> allRules = AppCacheMgr.GetInstance().GetCachedValidationItemMap();
            firstName = allRules["OperatorDOFirstName"];
            lastName = allRules["OperatorDOLastName"];
            middleName = allRules["OperatorDOMiddleName"];
            workPhone = allRules["OperatorDOWorkPhone"];
        }
        #endregion
    }


    /// <summary>
    /// One spreadsheet row after quote trimming; every value is kept as a string, and the manager
    /// and home location are looked up by code and by name.
    /// </summary>
    class ExcelOperatorDataRow
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Code { get; set; }
        public string Email { get; set; }
        public string WorkPhone { get; set; }
        public string ManagerCode { get; set; }
        public string HomeLocation { get; set; }
    }
}

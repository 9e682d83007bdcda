/*
 * Loads operator competency events from parsed spreadsheet rows as a single all-or-nothing batch.
 * ExcelLoad first copies each row's cells into DTOs. _Row2DB then trims every string property,
 * refreshes the shared DataCache and validates every row. Validation uses length rules that the
 * static constructor reads once from the app cache. Only when no row fails is the whole list
 * handed to TrackerMgr; validation errors or the final success message collect in MsgList, which
 * ExcelLoad returns.
 */
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System;
using System.Collections.Generic;
using System.Reflection;
namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ExcelCompetencyLoader : BaseDataLoader
    {
        /// <summary>
        /// Rows built by _FillInputData; its Count is the total reported in the success message.
        /// </summary>
        List<ExternalOprCompetencyDTO> _InputData = new List<ExternalOprCompetencyDTO>();
        /// <summary>
        /// Returned by ExcelLoad; holds one line per failed check, or the success message when the
        /// batch is saved.
        /// </summary>
        List<string> MsgList = new List<string>();
        /// <summary>
        /// Shared by all instances and filled once by the static constructor; firstName and
        /// lastName hold ValidationJSONDTO rules, while operatorID holds a config value parsed as
        /// the OperatorID maximum length.
        /// </summary>
        private static CachedItemDTO firstName;
        private static CachedItemDTO lastName;
        private static CachedItemDTO operatorID;
        /// <summary>
        /// Set to the row count only after every row passes validation; it stays 0 otherwise, which
        /// suppresses the success message.
        /// </summary>
        int _UpdateCount = 0;

        /// <summary>
        /// Runs once for the type before first use, so the rules are read from the app cache a
        /// single time rather than per load.
        /// </summary>
        static ExcelCompetencyLoader()
        {
            GetOperatorValidationRules();
        }

        public override List<string> ExcelLoad(FileEntity entity)
        {
            // Rows must be filled before _Row2DB, because cleaning and validation work on
            // _InputData.
            _FillInputData(entity);
            _Row2DB(_InputData);

            // Example: with 5 rows that all pass, the label gets parameters "5" and "5"; if any
            // row fails, the count stays 0 and MsgList holds only error lines.
            if (_UpdateCount > 0)
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_UploadUpdateSuccess_2", new string[] { _UpdateCount.ToString(), _InputData.Count.ToString() }));
            }
            return MsgList;
        }

        private void _Row2DB(List<ExternalOprCompetencyDTO> inputList)
        {
                // Trimming comes first so that the length and required-field checks see trimmed
                // values.
                _CleanInputRows(inputList);
                using (var db = new DataAccessor())
                {
                    // Must precede validation, since _IsValidRow looks up OperatorID and
                    // DeviceModelName in DataCache lists.
                    DataCache.Instance.Refresh(db); // Refresh the DataCache to get the valid OCM ExternalProviderOperator.
                    if (!_AreRowsValid(inputList))
                    {   // We have to import all or cancel the import whole file.
                        return;
                    }

                    _UpdateCount = inputList.Count;
                    TrackerMgr tMgr = new TrackerMgr(); 
                    tMgr.SaveExternalOperatorEvent(inputList);
                    // The tracker's connection is closed explicitly; the using block disposes only
                    // db.
                    tMgr.CloseDb();
                }
           
        }

        private void _FillInputData(FileEntity entity)
        {
            var inputList = entity.ContentData;

            foreach (var row in inputList)
            {
                ExternalOprCompetencyDTO oneRow = new ExternalOprCompetencyDTO();
                // Angle brackets are removed anywhere in the cell, then surrounding quotes; e.g.
                // "\"<OP12>\"" becomes OP12.
                oneRow.OperatorID = row[0].Replace("<",string.Empty).Replace(">", string.Empty).Trim('"');
                oneRow.FirstName = row[1].Trim('"');
                oneRow.LastName  = row[2].Trim('"');
                oneRow.DeviceModelName = row[3].Trim('"');
                oneRow.SubCategoryCode = row[4].Trim('"');
                oneRow.EventCode = row[5].Trim('"');
                oneRow.EventDate = row[6].Trim('"');
                oneRow.Revision = row[7].Trim('"');
                // An empty Revision cell defaults to "1".
                if (string.IsNullOrEmpty(oneRow.Revision))
                {
                    oneRow.Revision = "1";
                }
                oneRow.Status = row[8].Trim('"');
                oneRow.Comment = row[9].Trim('"');
                oneRow.CreatorID = row[10].Trim('"');

                _InputData.Add(oneRow);
            }
        }

        private bool _AreRowsValid(List<ExternalOprCompetencyDTO> rows)
        {
            // Starts at 2 and is incremented before each check, so the first data row is reported
            // as "Datarow 3".
            int dataRow = 2;
            int invalidRows = 0;
            foreach (var row in rows)
            {
                ++dataRow;
                // Every row is checked even after a failure, so that all errors are reported at
                // once.
                if (!_IsValidRow(row, dataRow))
                { 
                    ++invalidRows;
                }
            }// Improt the whole file or cancel it.
            return (invalidRows == 0);
        }

        // Simple validation for stable.
        private bool _IsValidRow(ExternalOprCompetencyDTO row, int rowId = 0)
        {
            bool _invalid = false;

            //Validate FirstName
            var fn = firstName.Value as ValidationJSONDTO;
            string header = string.Format("Datarow {0}: ", rowId.ToString());
            // The maximum comes from the rule's StringLength, parsed on each call; the length test
            // runs first, so an empty name falls through to the required-field message.
            if (row.FirstName.Length > int.Parse(fn.StringLength))
            {
                MsgList.Add(string.Format("{0} {1} ", header, row.FirstName + " exceeds maximum length of " + fn.StringLength));
                _invalid = true;
            }
            else if (string.IsNullOrEmpty(row.FirstName))
            {
                MsgList.Add(string.Format("{0} First Name is a required field", header));
                _invalid = true;
            }
            //Validate LastName;
            var ln = lastName.Value as ValidationJSONDTO;
            if (row.LastName.Length > int.Parse(ln.StringLength))
            {
                MsgList.Add(string.Format("{0} {1}", header, row.LastName + " exceeds maximum length of " + ln.StringLength));
                _invalid = true;
            }
            else if (string.IsNullOrEmpty(row.LastName))
            {
                MsgList.Add(string.Format("{0}  Last Name is a required field", header));
                _invalid = true;
            }
            // Validate OperatorID.
            int operatorLength;
            // The config value must parse as an integer; otherwise this row is flagged as unable
            // to evaluate, and no OperatorID check runs.
            if (int.TryParse(operatorID.Value.ToString(), out operatorLength))
            {
                if (row.OperatorID.Length > operatorLength)
                {
                    MsgList.Add(string.Format("{0} {1}", header, row.OperatorID + " exceeds maximum OperatorID length of " + operatorID.Value.ToString()));
                    _invalid = true;
                }
                else if (row.OperatorID.Length < 1)
                {
                    MsgList.Add(string.Format("{0} {1}", header, " The OperatorID field is a required field" ));
                    _invalid = true;
                }
                else if (!DataCache.Instance.Operators.Exists(d => string.Compare(d.Code, row.OperatorID, true) == 0))
                {
                    MsgList.Add(string.Format("{0} {1}", header, " The OperatorID not found" ));
                    _invalid = true;

                }
            }
            else
            {
                MsgList.Add(string.Format("{0} {1}", header, " Unable to evaluate the OperatorID" ));
                _invalid = true;
            }
            //Validate DeviceModelName;
            if (!string.IsNullOrEmpty(row.DeviceModelName))
            {
                // The device model must match a cached model Description, ignoring case.
                if (!DataCache.Instance.DeviceModels.Exists(d => string.Compare(d.Description, row.DeviceModelName, true) == 0))
                {
                    MsgList.Add(string.Format("{0} {1}", header, " Device not found"));
                    _invalid = true;
                }
            }
            else
            {
                MsgList.Add(string.Format("{0} Device Model is a required field", header));
                _invalid = true;
            }
            //Validate EventCode;
            if (string.IsNullOrEmpty(row.EventCode))
            {
                MsgList.Add(string.Format("{0} Event Code is a required field", header));
                _invalid = true;
            }
            //Validate EventDate;
            if (string.IsNullOrEmpty(row.EventDate))
            {
                MsgList.Add(string.Format("{0} Event Date is a required field", header));
                _invalid = true;
            }
            //Validate Status;
            if (string.IsNullOrEmpty(row.Status))
            {
                MsgList.Add(string.Format("{0} Status is a required field", header));
                _invalid = true;
            }
            // A row is valid only when no check above set _invalid.
            if (!_invalid) {
                return true;
            }
            return false;
        }

        private void _CleanInputRows(List<ExternalOprCompetencyDTO> inputList)
        {
            foreach (var row in inputList)
            {
                _CleanInputRow(row);
            }
        }

        /// <summary>
        /// Uses reflection over all public properties of the DTO and trims each string-typed value
        /// in place; non-string properties are left unchanged.
        /// </summary>
        private void _CleanInputRow(ExternalOprCompetencyDTO row)
        {
            Type type = row.GetType();
            PropertyInfo[] props = type.GetProperties();
            foreach (PropertyInfo item in props)
            {
                // Compares the type's full name case-insensitively, so only System.String
                // properties qualify.
                if (string.Compare(item.PropertyType.FullName, "System.String", true) == 0)
                {
                    object oValue = item.GetValue(row, null);
                    string sValue = oValue.ToString().Trim();

                    item.SetValue(row, sValue, null);
                }
            }
        }
        /// <summary>
        /// Looks up the three rules by fixed key names; the name rules come from the validation
        /// item map and the OperatorID length comes from the config item map.
        /// </summary>
        private static void GetOperatorValidationRules()
        {
            var valItems = AppCacheMgr.GetInstance().GetCachedValidationItemMap();
            var key = "OperatorDOFirstName";
            firstName = valItems[key];
            key = "OperatorDOLastName";
            lastName = valItems[key];

            var cfgItems = AppCacheMgr.GetInstance().GetCachedConfigItemMap();
            key = "OperatorIDMaxLength";
            operatorID = cfgItems[key];
        }
    }
}

/*
 * Imports a three-column sheet of facility, department and location names into the location tree
 * in the database. ExcelLoad first copies the entity's content rows into _InputData and then
 * validates all of them. If any check fails, nothing is saved, and only the error messages plus a
 * fix-all notice are returned. Otherwise _Row2DB walks the rows, finding or creating a facility
 * under the organization, a department under that facility and a ward under that department, and
 * it saves and audit-logs each new record. MsgList gathers the validation, duplicate and success
 * messages from all these steps, and _CountRecords2DB decides whether a success message is added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.UserServerUIService;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class ExcelLocationLoader : BaseDataLoader
    {
        /// <summary>
        /// Rows parsed by _FillInputData, read by both validation and the save step.
        /// </summary>
        private List<LocationDataRow> _InputData = new List<LocationDataRow>();

        /// <summary>
        /// Messages returned to the caller; validation, _AddMessage and ExcelLoad all append here
        /// in the order they run.
        /// </summary>
        private List<String> MsgList = new List<String>();

        /// <summary>
        /// Number of entities saved by _Row2DB; each facility, department or ward created adds one.
        /// </summary>
        private int _CountRecords2DB;

        //LOAD AN EXCEL FILE ENTITY DATA, SAVE THEM INTO DB
        public override List<String> ExcelLoad(FileEntity entity)
        {
            DataAccessor _da = new DataAccessor();

            _FillInputData(entity.ContentData);

            // Validation runs before any save, so one bad row stops the whole upload rather than
            // leaving part of the tree written.
            if(!_PassValidateInputRows())
            {
                MsgList.Add(FileIOLabelConstants.FixAllIssuesRequired);
                return MsgList;
            }

            this._Row2DB(_InputData, _da);


            // Success is reported only when at least one new record was saved; an upload made up
            // only of existing locations returns just the duplicate or previously deleted
            // messages.
            if(_CountRecords2DB > 0)
            {
                MsgList.Add(FileIOLabelConstants.UploadSuccess);
            }

            return MsgList;
        }

        /// <summary>
        /// Works through the rows in order, and each row's department and ward lookups depend on
        /// the facility and department found or created earlier in the same row, so a facility
        /// created by one row is found by a later row with the same name.
        /// </summary>
        private void _Row2DB(List<LocationDataRow> inputList, DataAccessor da)
        {
            var orgType = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Description == "Organization").FirstOrDefault();
            var facType = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Description == "Facility").FirstOrDefault();
            var deptType = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Description == "Department").FirstOrDefault();
            var wardType = da.LoadQuery<LocationTypeDO>(MergeOption.OverwriteChanges).Where(c => c.Description == "Ward").FirstOrDefault();
            // The first location typed Organization becomes the parent of every new facility
            // created in this call.
            var org = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Organization").FirstOrDefault();

            var auditLogMgr = new AuditTrailMgr();

            foreach (LocationDataRow row in inputList)
            {
                bool recordAdded = true; // will be false if any 1 new record added

                // Facility names are matched across the whole tree; validation has already
                // rejected rows with a blank facility, so every row reaching here names one.
                LocationDO facilityDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == row.Facility && c.LocationType.Name == "Facility").FirstOrDefault();
                // need to create the new facility 
                if (facilityDO == null && !string.IsNullOrWhiteSpace(row.Facility))
                {
                    LocationDO newFacility = (LocationDO)_CreateDO(row, org, facType);
                    newFacility.SetState(DOState.New, true);
                    da.SaveChanges(newFacility);
                    // Each created record writes a DataImportSucceeded audit entry for the current
                    // login user, with a label naming the new location.
                    auditLogMgr.SaveAuditTrail(AuditTrailFunctionType.Settings, AuditTrailEventName.DataImportSucceeded, 
                        false, UserRoleMgr.GetCurrentLoginUserID(), "", "",
                        LabelMgr.GetParameterizedLabel("Msg_NewFacilityAdded_1",
                        new string[] { row.Facility }), null);
                    // Later department lookups compare against this facility's ID, so the new
                    // facility takes the place of the missing one.
                    facilityDO = newFacility;
                    newFacility = null;
                    recordAdded = false;
                    _CountRecords2DB++;
                }

                LocationDO departmentDO = null;
                if (!string.IsNullOrWhiteSpace(row.Department))
                {
                    // try find the Department
                    List<LocationDO> deptDOs = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.LocationType.Name == "Dept" && c.Name == row.Department).ToList();
                    // need to create the department
                    if (deptDOs == null)
                    {
                        departmentDO = (LocationDO)_CreateDO(row, facilityDO, deptType);
                        departmentDO.SetState(DOState.New, true);
                        da.SaveChanges(departmentDO);
                        auditLogMgr.SaveAuditTrail(AuditTrailFunctionType.Settings, AuditTrailEventName.DataImportSucceeded,
                            false, UserRoleMgr.GetCurrentLoginUserID(), "", "",
                            LabelMgr.GetParameterizedLabel("Msg_NewDepartmentAdded_2",
                            new string[] { row.Facility, row.Department }), null);
                        recordAdded = false;
                        _CountRecords2DB++;
                    }
                    else // using the tree structure to find out if the expected department exists or not
                    {
                        // Department names may repeat across facilities, so a match also needs the
                        // department's parent to be this facility; a department of the same name
                        // under another facility does not count.
                        bool deptFound = false;
                        foreach (LocationDO dept in deptDOs)
                        {
                            if (facilityDO.ID == dept.LocationParent.ID)
                            {
                                deptFound = true;
                                departmentDO = dept;
                                break;
                            }
                        }
                        // "department name" exists, but not under that facility
                        if (!deptFound)
                        {
                            LocationDO newDept = (LocationDO)_CreateDO(row, facilityDO, deptType);
                            newDept.SetState(DOState.New, true);
                            da.SaveChanges(newDept);
                            auditLogMgr.SaveAuditTrail(AuditTrailFunctionType.Settings, AuditTrailEventName.DataImportSucceeded,
                                false, UserRoleMgr.GetCurrentLoginUserID(), "", "",
                                LabelMgr.GetParameterizedLabel("Msg_NewDepartmentAdded_2",
                                new string[] { row.Facility, row.Department }), null);
                            departmentDO = newDept;
                            newDept = null;
                            recordAdded = false;
                            _CountRecords2DB++;
                        }
                    }
                }
                else //there was no department name, hence we can skip this entry
                {
                    // With no department the row ends at the facility; if the facility already
                    // existed, the row added nothing, so it is reported as a duplicate or as
                    // previously deleted.
                    if (recordAdded == true)
                        _AddMessage(facilityDO, row);
                    continue;
                }

                LocationDO wardDO = null;
                // A ward is looked up only under the department just resolved, so the same ward
                // name may exist under other departments.
                if (!string.IsNullOrWhiteSpace(row.Department) && !string.IsNullOrWhiteSpace(row.Location))
                {
                    // try find the Location
                    LocationDO locDO = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges)
                        .Where(c => c.Name == row.Location && c.LocationParent.ID == departmentDO.ID).FirstOrDefault();

                    // need to create the new ward
                    if (locDO == null)
                    {
                        wardDO = (LocationDO)_CreateDO(row, departmentDO, wardType);
                        if (wardDO != null)
                        {
                            wardDO.SetState(DOState.New, true);
                            da.SaveChanges(wardDO);
                            auditLogMgr.SaveAuditTrail(AuditTrailFunctionType.Settings, AuditTrailEventName.DataImportSucceeded,
                                false, UserRoleMgr.GetCurrentLoginUserID(), "", "",
                                LabelMgr.GetParameterizedLabel("Msg_NewAreaAdded_3",
                                new string[] { row.Facility, row.Department, row.Location }), null);
                            recordAdded = false;
                            _CountRecords2DB++;
                        }
                    }
                    else
                    {
                        // An existing ward means the full row is already present, so it is
                        // reported whether or not a facility or department was created for this
                        // row.
                        _AddMessage(locDO, row);
                    }
                }
                else
                {
                    // Example: a row "North, Cardio, blank" where both already exist leaves
                    // recordAdded true, so a duplicate message is added (or a previously deleted
                    // one, if Cardio is inactive); if Cardio had just been created, nothing is
                    // reported.
                    if (recordAdded == true)
                        _AddMessage(departmentDO, row);
                }
            } // end of foreach row
        }

        /// <summary>
        /// Chooses between the two failure texts by the matched location's Active flag: an inactive
        /// match is reported as previously deleted, an active one as a duplicate. The text joins
        /// the row's three columns with the UI separator, and a null column adds nothing to it.
        /// </summary>
        void _AddMessage(LocationDO aLocation, LocationDataRow row)
        {
            if(aLocation.Active == false)
            {
                MsgList.Add(row.Facility + FileIOLabelConstants.UIColumnSeparator + row.Department + FileIOLabelConstants.UIColumnSeparator + row.Location + "  " + FileIOLabelConstants.UploadFailedPreviouslyDeleted);
            }
            else
            {
                MsgList.Add(row.Facility + FileIOLabelConstants.UIColumnSeparator + row.Department + FileIOLabelConstants.UIColumnSeparator + row.Location + "  " + FileIOLabelConstants.UploadFailedDuplicate);
            }
        }

        /// <summary>
        /// Builds an unsaved location whose Name and Description both come from the column matching
        /// the type's Name (Facility, Dept or Ward); any other type name leaves them unset. Callers
        /// set the New state and save the result.
        /// </summary>
        private BaseDO _CreateDO(LocationDataRow row, LocationDO parent, LocationTypeDO type)
        {
            LocationDO loc_DO = new LocationDO();

            switch (type.Name)
            {
                case "Facility":
                    loc_DO.Name = row.Facility;
                    loc_DO.Description = row.Facility; 
                    break;
                case "Dept":
                    loc_DO.Name = row.Department;
                    loc_DO.Description = row.Department;
                    break;
                case "Ward":
                    loc_DO.Name = row.Location;
                    loc_DO.Description = row.Location;
                    break;
            }
            // common settings
            loc_DO.LocationParent = parent;
            loc_DO.LocationType = type;

            return loc_DO;
        }


        /// <summary>
        /// Copies up to the first three cells of each row into Facility, Department and Location,
        /// stripping leading and trailing double quotes; missing cells stay null and extra cells
        /// are ignored. Rows where all three are blank are dropped, so empty sheet rows never reach
        /// validation.
        /// </summary>
        private void _FillInputData(List<List<string>> data)
        {
            int colCount = 0;
            foreach (List<string> row in data)
            {
                colCount = row.Count;
                LocationDataRow _aRow = new LocationDataRow();

                if (colCount > 0)
                    _aRow.Facility = row[0].Trim('"');
                if (colCount > 1)
                    _aRow.Department = row[1].Trim('"');
                if (colCount > 2)
                    _aRow.Location = row[2].Trim('"');

                if ( !string.IsNullOrWhiteSpace(_aRow.Facility) ||
                    !string.IsNullOrWhiteSpace(_aRow.Department) ||
                    !string.IsNullOrWhiteSpace(_aRow.Location) )
                    _InputData.Add(_aRow);
            }
        }

        /// <summary>
        /// Checks every row but records each kind of error at most once, giving one over-length
        /// message and one broken-tree message however many rows fail. Returns false if either was
        /// found.
        /// </summary>
        private bool _PassValidateInputRows()
        {
            bool pass = true;

            bool _addRecordsStringLengthErrorMsg = false;
            bool _emptyFieldErrorMsg = false;

            foreach (LocationDataRow row in _InputData)
            {
                int maxLength = 0;
                CachedItemDTO itemDTO = new CachedItemDTO();
                // The length limit is read from the cached validation entry for location names on
                // every row; a limit of 0 turns the length check off.
                AppCacheMgr.GetInstance().GetCachedValidationItemMap().TryGetValue("LocationDOName", out itemDTO);
                maxLength = Convert.ToInt32(((ValidationJSONDTO)itemDTO.Value).StringLength);
                int _currentNameLength = row.Facility == null ? 0 : row.Facility.Length;
                int _currentDepartmentLength = row.Department == null ? 0 : row.Department.Length;
                int _currentLocationLength = row.Location == null ? 0 : row.Location.Length;
                // Example: with a limit of 50, a row whose Department has 60 characters fails even
                // if its other names are short, since the longest of the three is compared.
                if (!_addRecordsStringLengthErrorMsg && maxLength != 0 && Math.Max(_currentNameLength, Math.Max(_currentDepartmentLength, _currentLocationLength)) > maxLength)
                {
                    //if any of the names are above the maximum length (ignoring 0) then flag a given error message unless already flagged
                    MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_MaxLength_2_CS", new string[]
                    {
                        FileIOLabelConstants.LocationName, maxLength.ToString()
                    }));
                    _addRecordsStringLengthErrorMsg = true;
                }

                // A blank facility, or a location given without a department, leaves a gap in the
                // facility, department and ward chain that _Row2DB cannot fill.
                if(!_emptyFieldErrorMsg)
                {
                    if(string.IsNullOrWhiteSpace(row.Facility))
                    {
                        _emptyFieldErrorMsg = true;
                    }
                    else if(string.IsNullOrWhiteSpace(row.Department) && !string.IsNullOrWhiteSpace(row.Location))
                    {
                        _emptyFieldErrorMsg = true; //since the second field is empty and the third is not, then structure is broken
                    }

                    if(_emptyFieldErrorMsg)
                    {
                        MsgList.Add(FileIOLabelConstants.BrokenLocationTree);
                    }
                }
            }

            if (_addRecordsStringLengthErrorMsg || _emptyFieldErrorMsg)
                pass = false;

            return pass;
        }


        /// <summary>
        /// One parsed sheet row; any property may be null when the row had fewer cells.
        /// </summary>
        class LocationDataRow
        {
            public string Facility { get; set; }
            public string Department { get; set; }
            public string Location { get; set; }
        }
    }
}

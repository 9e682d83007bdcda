/*
 * Imports operator certifications from spreadsheet rows. ExcelLoad first parses each row into a
 * CDSCertificationDataRow. It then caches the certifications already in the database and walks the
 * parsed rows. For each row it finds the operator by code or creates one, using the row's
 * department as the home location. It then queues a certificate for the "i-STAT300" device model
 * unless the cache already holds the operator ID plus "~" plus that model name. Queued
 * certificates go to OperatorMgr in one batch at the end, and the add count drives the returned
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AppCacheMgmt;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.FileIODataMangement
{
    public class CDSCertificationLoader : BaseDataLoader
    {
        /// <summary>
        /// Handed, together with newcerts, to CreateImportedCertifications after all rows are
        /// processed.
        /// </summary>
        protected List<CertificateDTO> oldcerts = new List<CertificateDTO>();
        /// <summary>
        /// Certificates queued by ProcessCertificateData; they are only written once the batch call
        /// runs after the loop.
        /// </summary>
        protected List<CertificateDTO> newcerts = new List<CertificateDTO>();

        /// <summary>
        /// It's the cached certifications from DB
        /// </summary>
        protected IDictionary<string, CertificationDO> _DicDBTable = new Dictionary<string, CertificationDO>();

        /// <summary>
        /// Counts rows whose operator ID and model key was already in _DicDBTable.
        /// </summary>
        protected int _UpdateCount;

        /// <summary>
        /// Counts queued new certificates; reported in the summary message.
        /// </summary>
        protected int _AddCount;

        /// <summary>
        /// Line
        /// </summary>
        protected class CDSCertificationDataRow
        {
            public string Department { get; set; }
            public string OperatorID { get; set; }
            public string FirstName { get; set; }
            public string MiddleName { get; set; }
            public string LastName { get; set; }
            public string Comment { get; set; }
            public string AlternateID { get; set; }
            /// <summary>
            /// Dates stay as trimmed strings and are copied into the certificate DTO unparsed.
            /// </summary>
            public string StartDate { get; set; }
            public string ExpirationDate { get; set; }
        }

        /// <summary>
        /// Only rows that parsed without an exception land here, so its Count can be smaller than
        /// the number of lines in the file, and it is the total shown in the summary.
        /// </summary>
        private List<CDSCertificationDataRow> _InputData = new List<CDSCertificationDataRow>();

        /// <summary>
        /// Set once in _Row2DB before the row loop and reused for every row.
        /// </summary>
        private DeviceModelDO DeviceModel;

        protected List<string> MsgList = new List<string>();

        /// <summary>
        /// The order matters: input must be parsed before _Row2DB reads _InputData, and the
        /// database cache must be filled before the per-row key checks.
        /// </summary>
        public override List<string> ExcelLoad(FileEntity entity)
        {
            //Initialize DataAccessor for data update.
            Common.DataProvider.DataAccessor da = new Common.DataProvider.DataAccessor();

            _FillInputData(entity.ContentData);

            //Prepare Certification data from DB into Dictionary
            _PrepareDBDic(da);

            //Update Certification by using input data line by line
            _Row2DB(_InputData, da);
            // When nothing new was added, for example 3 rows that all already had certificates,
            // the summary shows 0 of 3 and a second message is appended.
            if (_AddCount == 0)
            {
                var successAddedString =
                    LabelMgr.GetParameterizedLabel("Msg_UploadNewSuccess_2",
                                                   _AddCount.ToString(), _InputData.Count.ToString());
                var otherInformation = FileIOLabelConstants.UploadCDSCannotBeReimported;
                MsgList.Add(successAddedString);
                MsgList.Add(otherInformation);
            }
            else
            {
                MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_UploadNewSuccess_2",
                                                   _AddCount.ToString(), _InputData.Count.ToString()));
            }

            return MsgList;
        }

        /// <summary>
        /// Loads the shared lookup records once, then handles each row independently, then submits
        /// all queued certificates in one call.
        /// </summary>
        private void _Row2DB(List<CDSCertificationDataRow> inputList, Common.DataProvider.DataAccessor da)
        {
            RoleDO roleDO;
            LocationDO unAssigned;
            OperatorDO operatorDO;

            // Marks cached operator data as stale because operators may be added below.
            OperatorDataCache.DirtyFlag = true;

            // First throws if no record has this name; these lookups sit outside the per-row try,
            // so the whole load stops.
            DeviceModel = da.LoadQuery<DeviceModelDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.Name == "i-STAT300").First();
            roleDO =
                da.LoadQuery<RoleDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(
                    c => c.Name == "USER").First();
            unAssigned = da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.Name == "Unassigned").First();
            OperatorMgr oprMgr = new OperatorMgr();


            foreach (CDSCertificationDataRow row in inputList)
            {
                // A failure on one row is logged and the loop moves on; that row adds no
                // certificate.
                try
                {
                   
                        // Null when no operator has this code, which makes ProcessOperatorData
                        // create one.
                        operatorDO = da.LoadQuery<OperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                        .Where(c => c.Code == row.OperatorID).FirstOrDefault();

                    operatorDO = ProcessOperatorData(da, roleDO, unAssigned, oprMgr, row, operatorDO); 
                    ProcessCertificateData(roleDO, row, operatorDO);
                }               
                

                catch (Exception exp)
                {
                    TraceLog.LogException("CDSCertificationLoader:_Row2DB", exp);
                }
            }
            // Runs once after every row, so certificates are committed only at the end of the
            // import.
            oprMgr.CreateImportedCertifications(oldcerts, newcerts);
        }

        /// <summary>
        /// Skips the row unless operator, role and model are all present. Example: OperatorID
        /// "12345" gives the key "12345~i-STAT300". The dictionary is not updated here, so a
        /// repeated ID in the same file is not caught by this check.
        /// </summary>
        private void ProcessCertificateData(RoleDO roleDO, CDSCertificationDataRow row, OperatorDO operatorDO)
        {
            if (operatorDO != null && roleDO != null && DeviceModel != null)
            {
                if (!_DicDBTable.ContainsKey(row.OperatorID + "~" +
                                        DeviceModel.Name))
                {
                    //add it new
                    CertificateDTO dto = _CreateCertDTO(row, operatorDO, roleDO, DeviceModel);
                    newcerts.Add(dto);
                    _AddCount++;
                }
                else
                {
                    //update user is not supported
                    _UpdateCount++;
                }
            }
        }

        /// <summary>
        /// Returns the existing operator unchanged, or a newly added one built from the row.
        /// </summary>
        private OperatorDO ProcessOperatorData(Common.DataProvider.DataAccessor da, RoleDO roleDO, LocationDO unAssigned, OperatorMgr oprMgr, CDSCertificationDataRow row, OperatorDO operatorDO)
        {
            LocationTypeDO homeLocationType = 
                da.LoadQuery<LocationTypeDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(
                    c => c.Name == "Dept").FirstOrDefault();
            // Department is matched by exact location name; no match falls back to the Unassigned
            // location further down.
            LocationDO homeLocation =
                    da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(
                        c => c.Name == row.Department).FirstOrDefault();

            List<LocationDO> facilities = null;

            if (homeLocation != null)
            {
                // Collects every "Dept" location that shares the home department's parent,
                // including the home department itself; these become the new operator's work
                // locations.
                facilities =
                    da.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(
                        c =>
                        c.LocationParent.ID == homeLocation.LocationParent.ID &&
                        c.LocationType.Name == "Dept").ToList();                
            }
            OperatorDataCache.DirtyFlag = true;

            OperatorInformationDTO dtoOperator;
            // Only operators that do not exist yet are created; the role is always the USER role
            // loaded in _Row2DB, and new operators are active non-managers.
            if (operatorDO == null)
            {
                dtoOperator = new OperatorInformationDTO();
                dtoOperator.FirstName = row.FirstName;
                dtoOperator.MiddleName = row.MiddleName;
                dtoOperator.LastName = row.LastName;
                dtoOperator.OperatorID = row.OperatorID;
                dtoOperator.InterfaceID = row.AlternateID;
                dtoOperator.IsManager = false;
                dtoOperator.RoleID = roleDO.ID;
                dtoOperator.Active = "Y";
                dtoOperator.WorkLocationIDs = new List<string>();
                if(facilities!=null)
                {
                    foreach (LocationDO loc in facilities)
                    {
                         dtoOperator.WorkLocationIDs.Add(loc.ID.ToString());
                    }                    
                }
               // Without a matching department the operator goes to the Unassigned location with
               // no work locations.
               dtoOperator.HomeLocationID = homeLocation != null ? homeLocation.ID : unAssigned.ID;

               
                operatorDO = oprMgr.Add(dtoOperator, da);
            }
            else
            {
                // An existing operator's names and locations are not updated from the file; the
                // row is only logged.
                string msg = $"{row.FirstName} {row.MiddleName} {row.LastName}: {row.OperatorID} was previously imported.";
                TraceLog.LogInfo("CDSCertificationLoader: ", msg);
            }
            return operatorDO;
        }

        /// <summary>
        /// Fills the cache keyed by GetKey; if two records share a key, the first one loaded is
        /// kept.
        /// </summary>
        protected void _PrepareDBDic(Common.DataProvider.DataAccessor da)
        {
            CertificationDO certDO;
            var values = da.Load(new CertificationDO());
            foreach (CertificationDO item in values)
            {
                if (!_DicDBTable.TryGetValue(item.GetKey(), out certDO))
                {
                    _DicDBTable.Add(item.GetKey(), item);
                }
            }
        }

        /// <summary>
        /// InitialCertificationDate and StartDate both take the row's start date.
        /// </summary>
        private CertificateDTO _CreateCertDTO(CDSCertificationDataRow row, OperatorDO operatorDO,
            RoleDO roleDO, DeviceModelDO devicemodelDO)
        {
            return new CertificateDTO
            {
                OperatorPKID = operatorDO.ID.ToString(),
                RolePKID = roleDO.ID.ToString(),
                DeviceModelPKID = devicemodelDO.ID.ToString(),
                DeviceModelName = devicemodelDO.Name,
                LockOut = "false",
                InitialCertificationDate = row.StartDate,
                StartDate = row.StartDate,
                ExpiredDate = row.ExpirationDate,
                InitialCert = "true",
                Status = "Certified",
                CertificationMethod = "Group"
            };
        }

        /// <summary>
        /// Maps rows by cell count: 8 cells hold one combined name, 9 hold the last name plus
        /// "first middle", 10 hold the three names separately. Columns 5, 6 and 7 respectively are
        /// not read.
        /// </summary>
        private void _FillInputData(List<List<string>> data)
        {
            // Removes commas, spaces and double quotes left around CSV cell values.
            char[] charsToTrim = { ',', ' ', '"' };
            foreach (var line in data)
            {
                //load CDS data into CDSCertificationDataRow from CSV/Excel file
                CDSCertificationDataRow row = new CDSCertificationDataRow();

                try
                {
                    row.Department = line[0];
                    string employeeID = line[1];
                    double ID;
                    // Normalises numeric IDs read as numbers; for example "12345.0" becomes
                    // "12345". "F0" rounds, so "123.6" becomes "124".
                    if (double.TryParse(line[1], out ID))
                    {
                        employeeID = ID.ToString("F0");
                    }

                    row.OperatorID = employeeID;
                    // Split always returns at least one element. "Ann B Lee" gives first Ann,
                    // middle B and last Lee; "Ann Lee" gives first Ann and last Lee. Words after
                    // the third are dropped.
                    if (line.Count == 8)
                    {
                        string name = line[2];
                        string[] strArr = name.Split(' ');
                        if (strArr != null && strArr.Length > 0)
                        {
                            row.FirstName = strArr[0];
                            if (strArr.Length > 2)
                            {
                                row.MiddleName = strArr[1];
                                row.LastName = strArr[2];
                            }
                            else if (strArr.Length > 1)
                            {
                                row.LastName = strArr[1];
                                row.MiddleName = "";
                            }
                            else
                            {
                                row.LastName = "";
                                row.MiddleName = "";
                            }
                        }
                        row.Comment = line[3];
                        row.AlternateID = line[4];
                        row.StartDate = line[6];
                        row.ExpirationDate = line[7];                       
                    }
                    else if (line.Count == 9)
                    {
                        // Column 3 is trimmed before splitting so that quotes or commas do not
                        // stick to the first or middle name.
                        row.LastName = line[2];
                        row.FirstName = "";
                        row.MiddleName = "";                     
                        string name = line[3];
                        name = name.Trim(charsToTrim);
                        string[] strArr = name.Split(' ');
                        if (strArr != null && strArr.Length > 0)
                        {
                            row.FirstName = strArr[0];
                            row.MiddleName = strArr.Length >= 2 ? strArr[1] : "";
                        }
                        row.Comment = line[4];
                        row.AlternateID = line[5];
                        row.StartDate = line[7];
                        row.ExpirationDate = line[8];
                    }
                    else if (line.Count == 10)
                    {
                        row.LastName = line[2];
                        row.FirstName = line[3];
                        row.MiddleName = line[4];
                        row.Comment = line[5];
                        row.AlternateID = line[6];
                        row.StartDate = line[8];
                        row.ExpirationDate = line[9];
                    }

                    // For any other cell count the name fields stay null, so Trim throws, the
                    // catch below logs it, and the row is skipped.
                    row.Department = row.Department.Trim(charsToTrim);
                    row.OperatorID = row.OperatorID.Trim(charsToTrim);
                    row.LastName = row.LastName.Trim(charsToTrim);
                    row.FirstName = row.FirstName.Trim(charsToTrim);
                    row.MiddleName = row.MiddleName.Trim(charsToTrim);
                    row.Comment = row.Comment.Trim(charsToTrim);
                    row.AlternateID = row.AlternateID.Trim(charsToTrim);
                    row.StartDate = row.StartDate.Trim(charsToTrim);
                    row.ExpirationDate = row.ExpirationDate.Trim(charsToTrim);

                    _InputData.Add(row);
                }
                catch (Exception exp)
                {
                    // Rows that are too short or fail to parse are dropped here and never reach
                    // the database.
                    TraceLog.LogException("CDSCertificationLoader:_FillInputData", exp);
                }
            }
        }
    }
}

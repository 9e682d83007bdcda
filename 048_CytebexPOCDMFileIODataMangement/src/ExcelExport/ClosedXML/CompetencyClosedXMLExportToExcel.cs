/*
 * Builds a ClosedXML workbook that serves as an entry template for operator competencies under one
 * certification policy, and holds private helpers that gather competency data per operator and
 * turn one object property into a cell string. CreateExcelSpreadsheet reads request parameters,
 * looks up the policy and its competencies, assembles parallel header, alias and validation lists
 * and hands them to ClosedXMLFileWriter. LoadData resolves locations, filters certifications by
 * device model, current policy profile and status, and flattens each matching profile into an
 * OperatorCompetencyDTO. GetColumnValue uses MapExcelTemplateToDDOColumnName and reflection to
 * read either a fixed operator field or a competency flag from such a row. The class keeps no
 * fields, so its methods share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.Common.DataProvider;

namespace Cytebex.POC.DM.FileIODataMangement.ExcelExport.ClosedXML
{
    public class CompetencyClosedXMLExportToExcel
    {
        /// <summary>
        /// Returns a template workbook only when the requested policy exists; otherwise it throws
        /// an exception naming the device model.
        /// </summary>
        public XLWorkbook CreateExcelSpreadsheet(RequestDO request)
        {
            ClosedXMLFileWriter writer = new ClosedXMLFileWriter();
            XLWorkbook wkbook = new XLWorkbook();

            // Each parameter must be present: if no entry has the name, FirstOrDefault returns
            // null and reading Value throws a NullReferenceException. Int64.Parse below likewise
            // throws on a non-numeric ID.
            string deviceModelPKIDStr = request.Parameters.Where(c => c.Name == "DeviceModel").FirstOrDefault().Value;
            string phase = request.Parameters.Where(c => c.Name == "CertificationPhase").FirstOrDefault().Value;
            string policyIDStr = request.Parameters.Where(c => c.Name == "CertificationPolicyID").FirstOrDefault().Value;
            long deviceModelPKID = Int64.Parse(deviceModelPKIDStr);
            long policyID = Int64.Parse(policyIDStr);
            IDictionary<int, string[]> dropdownValues = new Dictionary<int, string[]>();
            Cytebex.POC.Common.DataProvider.DataAccessor dataAccessor = new Cytebex.POC.Common.DataProvider.DataAccessor();
            // A policy ID that matches nothing yields null here, which sends control to the
            // throwing else branch further down.
            CertPolicyDO certPolicy = dataAccessor.LoadQuery<CertPolicyDO>().Where(c => c.ID == policyID).FirstOrDefault();
            IList<CompetencyByPolicyDO> competencies = null;

            // Need to setup WorkSheet
            List<String> templateHeaders = new List<String>();
            // The four fixed columns come first and competency columns are appended after them, so
            // the header, alias and validation lists must grow in step to keep each position
            // aligned across all three.
            templateHeaders.Add("FirstName");
            templateHeaders.Add("LastName");
            templateHeaders.Add("OperatorID");
            templateHeaders.Add("DeviceModel");

            // Display names that pair entry for entry with templateHeaders.
            List<String> templateHeaderAliases = new List<String>();
            templateHeaderAliases.Add("First Name");
            templateHeaderAliases.Add("Last Name");
            templateHeaderAliases.Add("Operator ID");
            templateHeaderAliases.Add("Device Model");

            // One flag per header, handed to the writer with the headers: fixed columns get "1"
            // and each competency column gets "0".
            List<String> validationStatus = new List<String>();
            validationStatus.Add("1");
            validationStatus.Add("1");
            validationStatus.Add("1");
            validationStatus.Add("1");

            // Device Model Dropdown Mapping
            String[] deviceModelOptions = dataAccessor.LoadQuery<DeviceModelDO>().Select(x => x.Description).ToArray();
            // The key 4 lines up with DeviceModel, the fourth header, and the options are the
            // descriptions of all device models.
            dropdownValues.Add(4, deviceModelOptions);

            // Sheet metadata strings; the policy ID is appended only when the policy is found.
            List<String> sheetData = new List<String>();
            sheetData.Add("CertPolicyProfileDO");
            sheetData.Add("ExcelCompetencyLoader");
            sheetData.Add("CertPolicyPKID");
            if (certPolicy != null)
            {

                sheetData.Add(certPolicy.ID.ToString());

                // Grab all the CompetencyByPolicies
                competencies = dataAccessor.LoadQuery<CompetencyByPolicyDO>().Where( c => c.CertPolicy.ID == certPolicy.ID).ToList();
                
                if (competencies != null)
                {
                    foreach (CompetencyByPolicyDO comp in competencies)
                    {
                        // Each competency adds a column keyed by its definition code and shown
                        // under its definition name; GetColumnValue later matches these codes
                        // against CompetencyDefinition names.
                        templateHeaders.Add(comp.CompetencyDef.code);
                        templateHeaderAliases.Add(comp.CompetencyDef.Name);
                        validationStatus.Add("0");
                    }

                    // Replaces the empty workbook created at the start. With three competencies,
                    // for example, the writer receives seven headers, seven aliases and seven
                    // flags.
                    wkbook = writer.CreateExcelTemplate(templateHeaders, sheetData, validationStatus, templateHeaderAliases, dropdownValues);
                }
            }
            else
            {
                // The message needs the model's name, so the device model is loaded here; if its
                // ID matches nothing, deviceModel is null and building the message throws a
                // NullReferenceException instead.
                DeviceModelDO deviceModel = dataAccessor.LoadQuery<DeviceModelDO>().Where(c => c.ID == deviceModelPKID).FirstOrDefault();
                throw new Exception("A Certification Policy does not exist for device model " + deviceModel.Name);
            }
            

            return wkbook;
        }

        /// <summary>
        /// Gathers one OperatorCompetencyDTO per name-matched policy profile of each qualifying
        /// certification and returns them typed as BaseDO.
        /// </summary>
        private List<BaseDO> LoadData(RequestDO request)
        {
            string deviceModelPKIDStr = (from c in request.Parameters
                                         where c.Name == "DeviceModel"
                                         select c).FirstOrDefault().Value;

            string phase = (from c in request.Parameters
                            where c.Name == "CertificationPhase"
                            select c).FirstOrDefault().Value;

            string policyIDStr = (from c in request.Parameters
                                  where c.Name == "CertificationPolicyID"
                                  select c).FirstOrDefault().Value;

            string locationIDs = (from c in request.Parameters
                              where c.Name == "LocationIDs"
                              select c).FirstOrDefault().Value;
            
            // LocationIDs is a comma-separated list such as "5,9"; every piece must parse as Int64
            // in the loop below or it throws.
            string[] locationIDsArray = locationIDs.Split(',');

            List<Int64> deptLocations = new List<Int64>();

            new LocationMgr();
            // The location named "Unassigned" is always included, so operators homed there are
            // always in scope; if no such location exists, FirstOrDefault returns null and reading
            // ID throws.
            deptLocations.Add((from c in DataAccessor.GetInstance().LoadQuery<LocationDO>()
                               where c.Name == "Unassigned"
                               select c).FirstOrDefault().ID);

            // A facility expands to its child locations without adding itself, while any other
            // location type counts itself. For "5,9", where 5 is a facility with children 11 and
            // 12 and 9 is not a facility, the list becomes [Unassigned, 11, 12, 9].
            foreach(string locIDStr in locationIDsArray)
            {
                Int64 locID = Int64.Parse(locIDStr);
                LocationDO facility = (from c in DataAccessor.GetInstance().LoadQuery<LocationDO>()
                                       where c.ID == locID
                                       select c).FirstOrDefault();

                if(facility.LocationType.Name == "Facility")
                {
                    foreach (LocationDO c in facility.LocationChildren)
                    {
                        deptLocations.Add(c.ID);
                    }
                }
                else
                {
                    deptLocations.Add(Int64.Parse(locIDStr));
                }
            
            }

            Int64 deviceModelPKID = Int64.Parse(deviceModelPKIDStr);
            Int64 certificationPolicyId = Int64.Parse(policyIDStr);
            DataAccessor dataAccessor = new DataAccessor();
            List<OperatorCompetencyDTO> operatorCompetencies = new List<OperatorCompetencyDTO>();

            //List of Certifications for a given Model
            List<CertificationDO> certificationsToReview = dataAccessor.LoadQuery<CertificationDO>()
                                                                .Where( c => c.DeviceModel.ID == deviceModelPKID
                                                                                && deptLocations.Contains(c.Operator.HomeLocation.ID))
                                                                .ToList();
            List<CertificationDO> filteredCertificationsToReview = new List<CertificationDO>();
            if (certificationsToReview != null)
            {
                foreach (CertificationDO singlecert in certificationsToReview)
                {
                    // Only the certification's current profile decides whether the certification
                    // qualifies.
                    CertPolicyProfileDO policyProfile = dataAccessor.LoadQuery<CertPolicyProfileDO>()
                                                                .Where(c => c.Current == true 
                                                                    && c.Certification.ID == singlecert.ID)
                                                                .FirstOrDefault();

                    // The current profile must belong to the requested policy and have status
                    // "Activated" or "In Progress"; certifications with another status or with no
                    // current profile are dropped.
                    if (policyProfile != null && policyProfile.CertPolicyPKID == certificationPolicyId)
                    {
                        
                        if(policyProfile.Status == "Activated" || policyProfile.Status == "In Progress")
                        {
                            filteredCertificationsToReview.Add(singlecert);
                        }   
                    }
                }

                foreach (CertificationDO cert in filteredCertificationsToReview)
                {
                    // Every profile of a kept certification is visited, not only the current one,
                    // so one certification can yield several rows.
                    foreach (CertPolicyProfileDO policyProfile in cert.APOCDMCertPolicyProfiles)
                    {
                        // Profiles are matched to a policy by name; a profile whose name matches
                        // no policy produces no row.
                        CertPolicyDO certPolicy = dataAccessor.LoadQuery<CertPolicyDO>().Where(c => c.Name == policyProfile.Name).FirstOrDefault();

                        if (certPolicy != null)
                        {

                            OperatorCompetencyDTO operatorCompetency = new OperatorCompetencyDTO();
                            operatorCompetency.FirstName = cert.Operator.FirstName;
                            operatorCompetency.LastName = cert.Operator.LastName;
                            operatorCompetency.OperatorID = cert.Operator.Code;
                            operatorCompetency.DeviceModel = cert.DeviceModel.Name;

                            operatorCompetency.CompetencyDefinitions = new List<CompetencyDefinition>();
                            List<CompetencyByPolicyProfileDO> profiles = dataAccessor.LoadQuery<CompetencyByPolicyProfileDO>()
                                                                                    .Where(c => c.CertPolicyProfile.ID == policyProfile.ID)
                                                                                    .ToList();

                            foreach (CompetencyByPolicyProfileDO competencyDef in profiles)
                            {
                                CompetencyDefinition definition = new CompetencyDefinition();
                                // The code becomes the competency's Name so it equals a column
                                // header built by CreateExcelSpreadsheet; Value carries the
                                // profile's Complete flag.
                                definition.Name = competencyDef.CompetencyDef.code;
                                definition.Value = competencyDef.Complete;
                                operatorCompetency.CompetencyDefinitions.Add(definition);
                            }

                            operatorCompetencies.Add(operatorCompetency);

                        }
                    }
                }
            }
            List<BaseDO> listBaseDOs = new List<BaseDO>();
            foreach (OperatorCompetencyDTO operatorComp in operatorCompetencies)
            {
                listBaseDOs.Add(operatorComp);
            }
            
            return listBaseDOs;
        }

        /// <summary>
        /// The four fixed operator columns map to same-named properties; any other header is taken
        /// as a competency code held in CompetencyDefinitions.
        /// </summary>
        private string MapExcelTemplateToDDOColumnName(string columnName)
        {
            if (columnName == "FirstName"
                || columnName == "LastName"
                || columnName == "OperatorID"
                || columnName == "DeviceModel")
            {
                return columnName;
            }
            else
            {
                return "CompetencyDefinitions";
            }
        }

        /// <summary>
        /// Returns an empty string when the mapped property does not exist or its value is null.
        /// </summary>
        private string GetColumnValue(string columnName, Object objTest)
        {
            System.Type type = (objTest).GetType();

            System.Reflection.PropertyInfo prtyInfo = null;
            string originalColumnName = "";
            // An exception during the lookup is written to the console and leaves prtyInfo null,
            // so the result becomes "".
            try
            {
                originalColumnName = columnName;
                // originalColumnName is kept because every competency header maps to the same
                // property name and its code is still needed for the lookup below.
                columnName = MapExcelTemplateToDDOColumnName(columnName);
                prtyInfo = type.GetProperty(columnName);

            }
            catch (Exception exception)
            {
                System.Console.WriteLine("Exception : " + exception);
            }

            string val = "";

            if (prtyInfo != null)
            {
                object testObject = prtyInfo.GetValue(objTest, null);

                if (testObject != null)
                {

                    // A property whose type lives in System.Collections.Generic is read as the
                    // list of CompetencyDefinition entries.
                    if (prtyInfo.PropertyType.Namespace == "System.Collections.Generic")
                    {
                        // A competency absent from the row defaults to "0". For header "CPR", the
                        // mapping gives CompetencyDefinitions; a definition named "CPR" with Value
                        // true turns this into "1".
                        val = "0";
                        List<CompetencyDefinition> competencyDefinitions = testObject as List<CompetencyDefinition>;

                        foreach (CompetencyDefinition definition in competencyDefinitions)
                        {
                            // The first definition whose name equals the header wins, and the loop
                            // stops there.
                            if (definition.Name == originalColumnName)
                            {
                                val = definition.Value == true ? "1" : "0";
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Fixed operator columns render through ToString.
                        val = testObject.ToString();
                    }
                }
            }
            return val;
        }
    }//class
}//namespace

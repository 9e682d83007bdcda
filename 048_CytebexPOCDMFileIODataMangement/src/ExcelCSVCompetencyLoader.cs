/*
 * Loads uploaded competency-tracker rows into operator certification records. ExcelLoad turns each
 * content row into an OperatorCompetencyDTO, with one yes/no entry per header from column four
 * onward. It then passes the list to PersistCompetencyUpdate, which finds the operator and their
 * certification for the row's device model. For each row it either creates a certification, adds a
 * policy profile, updates the current profile or starts a new cycle. The instance fields
 * _InputData, MsgList and the two counters carry state between these steps: messages gathered
 * while persisting are returned, and the problem count feeds the summary message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.TemplateService;
using System.Data;
using System.Data.Objects;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// Loader for the competency upload; the order fill, then persist, then count must be kept,
    /// because the count reads _ProblemCount set during persisting.
    /// </summary>
    public class ExcelCSVCompetencyLoader : BaseDataLoader
    {
        /// <summary>
        /// Returns every message gathered while persisting, followed by one summary line built from
        /// the update and row counts.
        /// </summary>
        public override List<string> ExcelLoad(FileEntity entity)
        {
            DataAccessor da = new DataAccessor();
            _FillInputData(entity);
            _Row2DB(_InputData, da);
            // Rows counted as problems are subtracted from all rows: 10 rows with 2 unknown
            // operator IDs give 8. A template error sets the problem count to the row count, so
            // the result is 0.
            _UpdateCount = _InputData.Count() - _ProblemCount;
            MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_UploadUpdateSuccess_2", _UpdateCount.ToString(), _InputData.Count.ToString()));

            return MsgList;
        }

        private void _Row2DB(List<OperatorCompetencyDTO> inputList, DataAccessor da)
        {
            PersistCompetencyUpdate(inputList, da);
        }

        /// <summary>
        /// Expects a fixed layout per row: first name, last name, operator code, device model, then
        /// one competency column per remaining header.
        /// </summary>
        private void _FillInputData(FileEntity entity)
        {
            List<List<String>> data = entity.ContentData;
            foreach (List<String> line in data)
            {
                OperatorCompetencyDTO onerecord = new OperatorCompetencyDTO();
                onerecord.FirstName = line[0];
                onerecord.LastName = line[1];
                onerecord.OperatorID = line[2];
                onerecord.DeviceModel = line[3];
                // The policy key comes from the upload's metadata, not the row, so every row in
                // one file shares the same policy.
                onerecord.CertPolicyPKID = entity.MetaInfoData.OtherData[3];

                onerecord.CompetencyDefinitions = new List<CompetencyDefinition>();
                CompetencyDefinition newDef;
                // Columns from index 4 on are competencies; a row with only four cells gets an
                // empty definition list.
                for (int i = 4; i < line.Count; i++)
                {
                    newDef = new CompetencyDefinition();
                    // The header name is later matched against CompetencyDef.code, so headers must
                    // equal those codes exactly.
                    newDef.Name = entity.Headers[i].Name;
                    // Only the exact text "1" counts as completed; "TRUE", " 1" or an empty cell
                    // all give false.
                    newDef.Value =  (line[i]=="1")?true:false;
                    onerecord.CompetencyDefinitions.Add(newDef);
                }
                _InputData.Add(onerecord);

            }
        }
        /// <summary>
        /// Rows built by _FillInputData and consumed by ExcelLoad and _Row2DB.
        /// </summary>
        private List<OperatorCompetencyDTO> _InputData = new List<OperatorCompetencyDTO>();
        private List<string> MsgList = new List<string>();
        private int _UpdateCount = 0;
        /// <summary>
        /// Incremented for unknown operators and unknown device models, or set to the full row
        /// count on a template error.
        /// </summary>
        private int _ProblemCount = 0;
        #region Operator Competency upload
        /// <summary>
        /// Persist the competency updates to db.
        /// </summary>
        public void PersistCompetencyUpdate(List<OperatorCompetencyDTO> competencyInfoList, DataAccessor da)
        {
            int PolicyPKID;

            foreach (var comInfo in competencyInfoList)
            {
                // A missing device model, or a missing or zero policy key, rejects the whole
                // upload rather than one row; rows already handled in earlier passes stay as
                // processed.
                if (string.IsNullOrEmpty(comInfo.DeviceModel) || string.IsNullOrEmpty(comInfo.CertPolicyPKID) || comInfo.CertPolicyPKID == "0")
                {
                    MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_TemplateError_1", FileIOLabelConstants.CompetencyTracker));
                    _ProblemCount = competencyInfoList.Count;
                    return;
                }
                // Looks up the operator by its code; rows with no match are reported, counted as
                // problems and skipped.
                var OP = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Code == comInfo.OperatorID).FirstOrDefault();
                if (OP == null)
                {
                    MsgList.Add(FileIOLabelConstants.InvalidOperatorID + " " + comInfo.OperatorID);
                    _ProblemCount++;
                    continue;
                }
                PolicyPKID = Convert.ToInt32(comInfo.CertPolicyPKID);
                // At most one certification is used per operator and device model pair; the first
                // match is taken.
                var certInfos = da.LoadQuery<CertificationDO>(MergeOption.OverwriteChanges).Where(c => c.DeviceModel.Name == comInfo.DeviceModel && c.Operator.Code == comInfo.OperatorID).FirstOrDefault();

                //Certification information does not exist, to created one.
                if (certInfos == null)
                {
                    //this cert map to policy, operator, device
                    _UpdateCompetency4NewCertification(comInfo.DeviceModel, PolicyPKID, comInfo.OperatorID, comInfo.CompetencyDefinitions, da);
                    continue;
                }
                // A certification with no profiles gets a fresh profile built from the uploaded
                // policy.
                if (certInfos.APOCDMCertPolicyProfiles == null || certInfos.APOCDMCertPolicyProfiles.Count() == 0)
                {
                    //create the profile
                    _UpdateCompetencyWithNewProfile(certInfos, comInfo.DeviceModel, PolicyPKID, comInfo.CompetencyDefinitions, da);
                    continue;
                }

                //Make sure the active cert policy profile is aligned with the displayed one.
                var activeProfile = certInfos.APOCDMCertPolicyProfiles.Where(c => c.Current).FirstOrDefault();
                // Profiles exist but none is marked Current, so a new current profile is added
                // instead of editing an old one.
                if (activeProfile == null)
                {
                    //create the profile
                    _UpdateCompetencyWithNewProfile(certInfos, comInfo.DeviceModel, PolicyPKID, comInfo.CompetencyDefinitions, da);
                    continue;
                }
                //If it can be found, 
                switch (activeProfile.Status)
                {
                    //update the current profile
                    case "Activated":
                        // Updates are allowed only when the current profile's name equals the
                        // uploaded policy's name; otherwise the row is reported and skipped
                        // without being counted as a problem.
                        if (activeProfile.Name != da.LoadQuery<CertPolicyDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PolicyPKID).FirstOrDefault().Name)
                        {
                            MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_OperatorWithInconsistentPolicy_1", comInfo.OperatorID));
                            continue;
                        }
                        _UpdateCompetencywithExistingProfile(activeProfile, comInfo.DeviceModel, PolicyPKID, comInfo.CompetencyDefinitions, da);
                        break;
                    case "In Progress":
                        if (activeProfile.Name != da.LoadQuery<CertPolicyDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PolicyPKID).FirstOrDefault().Name)
                        {
                            MsgList.Add(LabelMgr.GetParameterizedLabel("Msg_OperatorWithInconsistentPolicy_1", comInfo.OperatorID));
                            continue;
                        }
                        _UpdateCompetencywithExistingProfile(activeProfile, comInfo.DeviceModel, PolicyPKID, comInfo.CompetencyDefinitions, da);
                        break;
                    //start a new cycle
                    case "Granted":
                        // A granted profile is left as it is, and a new profile for the policy is
                        // created alongside it.
                        _StartNewCycle(certInfos, activeProfile, comInfo.DeviceModel, PolicyPKID, comInfo.CompetencyDefinitions, da);
                        break;
                    // Any other status, for example "Completed", leaves the row unchanged and adds
                    // no message.
                    default:
                        continue;

                }
            
            
            }

        }

        /// <summary>
        /// If the device model name is unknown, the row is counted as a problem and nothing is
        /// saved.
        /// </summary>
        private void _UpdateCompetency4NewCertification(string DeviceModelName, int PolicyPKID, string OperatorID, List<CompetencyDefinition> CriterialList, DataAccessor da)
        {
            var deviceInfo = da.LoadQuery<DeviceModelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == DeviceModelName).FirstOrDefault();
            if (deviceInfo == null)
            {
                _ProblemCount++;
                return;
            }
            // The new certification is flagged as an initial one, linked to the operator, the
            // device model and the role with ID 1, and starts now.
            CertificationDO newcert = new CertificationDO() {
                                           Name = deviceInfo.Name,
                                           Operator = da.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Code == OperatorID).FirstOrDefault(),
                                           DeviceModel = deviceInfo,
                                           Role = da.LoadQuery<RoleDO>(MergeOption.OverwriteChanges).Where(c => c.ID == 1).FirstOrDefault(),
                                           Status = OperatorConstant.NA,
                                           IsInitialCert = true,
                                           Lockout = false,
                                           StartDate = System.DateTime.Now
                                       };
            // The certification is marked new before the profile is attached, and is saved only
            // after _CreatePolicyUpdateCompetency has added it.
            newcert.SetState(DOState.New, true);
            _CreatePolicyUpdateCompetency(newcert, PolicyPKID, CriterialList, da);
            da.SaveChanges(newcert);
        }

        private void _UpdateCompetencyWithNewProfile(CertificationDO cert, string deviceModelName, int PolicyPKID, List<CompetencyDefinition> CriterialList, DataAccessor da)
        {
            // Marks the existing certification modified so the profile added next is saved with
            // it.
            cert.SetState(DOState.Modified, true);
            _CreatePolicyUpdateCompetency(cert, PolicyPKID, CriterialList, da);
            da.SaveChanges(cert);
        }
        /// <summary>
        /// Completion only moves forward: a "1" marks an item complete and dated, but a 0 never
        /// clears an item that is already complete.
        /// </summary>
        private void _UpdateCompetencywithExistingProfile(CertPolicyProfileDO currentProfile, string deviceModelName, int PolicyPKID, List<CompetencyDefinition> CriterialList, DataAccessor da)
        {
            currentProfile.SetState(DOState.Modified, true);
            bool allchecked = true;
            bool allunchecked = true;

            foreach (var compItem in currentProfile.CompetencyByPolicyProfiles)
            {
                // A criterion with no matching upload column gives a value that is not true, so
                // the item keeps its current state.
                bool? iscompleted = CriterialList.Where(c => c.Name == compItem.CompetencyDef.code).Select(c => c.Value).FirstOrDefault();
                //complete
                if (iscompleted == true && (compItem.Complete == null || compItem.Complete == false))
                {
                    compItem.Complete = true;
                    compItem.CompleteDate = DateTime.Now;
                }
                // The status is taken from the items after the update. If all are complete the
                // profile becomes Completed; if none are, Activated; a mix gives In Progress.
                if (allchecked)
                {
                    if (compItem.Complete == null || compItem.Complete == false)
                    {
                        allchecked = false;
                    }
                }
                if (allunchecked)
                {
                    if (compItem.Complete == true)
                    {
                        allunchecked = false;
                    }
                }

            }

            // With no items at all, both flags stay true and the first branch wins, so the profile
            // becomes Completed.
            if (allchecked)
            {
                currentProfile.Status = "Completed";
                currentProfile.CompleteDate = DateTime.Now;
            }
            else if (allunchecked)
            {
                currentProfile.Status = "Activated";
            }
            else
            {
                currentProfile.Status = "In Progress";
            }
            da.SaveChanges(currentProfile);
        }
        /// <summary>
        /// Starts a new cycle: the certification stops being initial and the old profile stops
        /// being current before the new profile is added.
        /// </summary>
        private void _StartNewCycle(CertificationDO cert, CertPolicyProfileDO currentProfile, string deviceModelName, int PolicyPKID, List<CompetencyDefinition> CriterialList, DataAccessor da)
        {
            cert.SetState(DOState.Modified, true);
            cert.IsInitialCert = false;
            // Clearing Current on the old profile lets the Current lookup in
            // PersistCompetencyUpdate find the new profile on later uploads.
            currentProfile.Current = false;
            _CreatePolicyUpdateCompetency(cert, PolicyPKID, CriterialList, da);
            da.SaveChanges(cert);
        }

        /// <summary>
        /// Adds a new current profile for the policy to the certification and fills one competency
        /// item per criterion of that policy. The caller saves the certification afterwards.
        /// </summary>
        private void _CreatePolicyUpdateCompetency(CertificationDO cert, int PolicyPKID, List<CompetencyDefinition> CriterialList, DataAccessor da)
        {
            //create Cert policyprofile based on that policy
            var policyInfo = da.LoadQuery<CertPolicyDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PolicyPKID).FirstOrDefault();
            // The profile starts as In Progress and is later reset to Completed or Activated by
            // the checks below.
            var newProfile = new CertPolicyProfileDO()
            {
                Name = policyInfo.Name,
                StartDate = DateTime.Now,
                Status = "In Progress",
                Active = true,
                Current = true
            };

            if (cert.APOCDMCertPolicyProfiles == null)
            {
                cert.APOCDMCertPolicyProfiles = new List<CertPolicyProfileDO>();
            }

            cert.APOCDMCertPolicyProfiles.Add(newProfile);

            List<CompetencyByPolicyProfileDO> CPPs = new List<CompetencyByPolicyProfileDO>();

            bool allunchecked = true;
            bool allchecked = true;
            // Items come from the policy's own competency list, so upload columns with no
            // criterion in the policy are ignored.
            foreach (var criteria in da.LoadQuery<CertPolicyDO>(MergeOption.OverwriteChanges).Where(c => c.ID == PolicyPKID).FirstOrDefault().CompetencyByPolicies)
            {
                var newCPP = new CompetencyByPolicyProfileDO();
                newCPP.CompetencyDef = criteria.CompetencyDef;
                // Matching is by competency code; an absent or non-"1" column leaves the item's
                // Complete unset.
                bool? iscompleted = CriterialList.Where(c => c.Name == criteria.CompetencyDef.code).Select(c => c.Value).FirstOrDefault();
                if (iscompleted == true)
                {
                    newCPP.Complete = true;
                    newCPP.CompleteDate = DateTime.Now;
                }
                CPPs.Add(newCPP);
                if (allchecked)
                {
                    if (newCPP.Complete == null || newCPP.Complete == false)
                    {
                        allchecked = false;
                    }
                }

                if (allunchecked)
                {
                    if (newCPP.Complete == true)
                    {
                        allunchecked = false;
                    }
                }

            }
            if (newProfile.CompetencyByPolicyProfiles == null)
            {
                newProfile.CompetencyByPolicyProfiles = new List<CompetencyByPolicyProfileDO>();
            }
            newProfile.CompetencyByPolicyProfiles = CPPs;
            // The two checks are not exclusive. With no criteria, both flags stay true, and the
            // profile ends as Activated because this second check runs last.
            if (allchecked)
            {
                newProfile.Status = "Completed";
                newProfile.CompleteDate = DateTime.Now;
            }
            if (allunchecked)
            {
                newProfile.Status = "Activated";
            }
        }

        #endregion

    }
}

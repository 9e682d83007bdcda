/*
 * Converts competency profile records between the data-object forms (OCMProfileDO, OCMProfileDDO)
 * and the DTOs the UI service works with. The list methods map each record through the matching
 * single-record DOtoDTO overload and then sort by UpdateTime. The forward conversions turn the
 * stored certification flag and phase string into reference DTOs with localized labels from
 * GlobalMgr.Localize. DTODetaisltoDO goes the other way for a detail DTO, rebuilding the profile
 * and its criteria links. No state is shared between calls; every method is static.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.OCMManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.Framework.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.OCMServerUIService
{
    public class CompetencyProfileConverter
    {
        /// <summary>
        /// Each profile is converted with DOtoDTO and the result is ordered newest first by
        /// UpdateTime. An empty input gives an empty list.
        /// </summary>
        public static List<CompetencyProfileDTO> DOstoDTOs(List<OCMProfileDO> dolist)
        {
            return dolist.Select(n=>DOtoDTO(n)).OrderByDescending(k=>k.UpdateTime).ToList();
        }
        /// <summary>
        /// Builds a summary DTO. DisplayName repeats Name, a null Version becomes 0, and a null
        /// IsOrganizationDefault becomes false. DeviceModel is read without a null check, so the
        /// profile must have one loaded. CertPhase must hold the name of a CertificationPhase
        /// member, because Enum.Parse throws on any other text. A null CreditWindow falls back to
        /// OCMDefaultConfig.DEFAULT_CRITERIA_CREDIT_WINDOW. When LinkedProfile is present, its Name
        /// fills both the name and the description of the reference.
        /// </summary>
        public static CompetencyProfileDTO DOtoDTO(OCMProfileDO inDo)
        {
            return new CompetencyProfileDTO()
                {
                    ID = inDo.ID,
                    Name = inDo.Name,
                    DisplayName = inDo.Name,
                    Description = inDo.Description,
                    Version = inDo.Version??0,
                    DeviceModel = Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO(inDo.DeviceModel.ID, inDo.DeviceModel.Name, inDo.DeviceModel.Description),
                    IsOrganizationDefault = inDo.IsOrganizationDefault??false,
                    CertificationMethod = inDo.AutoCertEnabled ? Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)Cytebex.POC.Framework.CertificationMethod.Automatic, CertificationMethod.Automatic.ToString(), GlobalMgr.Localize( CertificationMethod.Automatic.ToString())) 
                                    : Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)Cytebex.POC.Framework.CertificationMethod.Manual, CertificationMethod.Manual.ToString(), GlobalMgr.Localize(CertificationMethod.Manual.ToString())),
                    
                    CertificationPhase =Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)(Cytebex.POC.Framework.CertificationPhase)Enum.Parse(typeof(Cytebex.POC.Framework.CertificationPhase), inDo.CertPhase),
                                        inDo.CertPhase, GlobalMgr.Localize(inDo.CertPhase)),
                    CertificationInterval =  inDo.CertInterval,
                    CriteriaCreditWindow = inDo.CreditWindow??OCMDefaultConfig.DEFAULT_CRITERIA_CREDIT_WINDOW,
                    LinkedProfile = inDo.LinkedProfile == null ? null :
                    Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO(inDo.LinkedProfile.ID, inDo.LinkedProfile.Name, inDo.LinkedProfile.Name),
                    Comment = inDo.Comment,
                    UpdateTime = inDo.UpdateTime,
                    UpdateTimeStr = Cytebex.POC.DM.Utilities.DateUtilities.ConvertToDateTimeString(inDo.UpdateTime.DateTime),
                    Updater = inDo.Updater
                };
        }

        /// <summary>
        /// Builds the same fields as DOtoDTO plus CriteriaList, with one difference: a null
        /// CreditWindow becomes 0 here, not the configured default. Each criterion comes from
        /// CompetencyCriteriaConverter.DOtoDTODetail through its OCMCriteriaByProfiles link. The
        /// list is sorted by Group and then by Name, so two criteria in one group come out
        /// alphabetically.
        /// </summary>
        public static CompetencyProfileDetailDTO DOtoDTODetails(OCMProfileDO inDo)
        {
            return new CompetencyProfileDetailDTO()
            {
                ID = inDo.ID,
                Name = inDo.Name,
                DisplayName = inDo.Name,
                Description = inDo.Description,
                Version = inDo.Version ?? 0,
                DeviceModel = Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO(inDo.DeviceModel.ID, inDo.DeviceModel.Name, inDo.DeviceModel.Description),
                IsOrganizationDefault = inDo.IsOrganizationDefault ?? false,
                CertificationMethod = inDo.AutoCertEnabled ? Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)Cytebex.POC.Framework.CertificationMethod.Automatic, CertificationMethod.Automatic.ToString(), GlobalMgr.Localize(CertificationMethod.Automatic.ToString()))
                                : Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)Cytebex.POC.Framework.CertificationMethod.Manual, CertificationMethod.Manual.ToString(), GlobalMgr.Localize(CertificationMethod.Manual.ToString())),

                CertificationPhase = Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)(Cytebex.POC.Framework.CertificationPhase)Enum.Parse(typeof(Cytebex.POC.Framework.CertificationPhase), inDo.CertPhase),
                                    inDo.CertPhase, GlobalMgr.Localize(inDo.CertPhase)),
                CertificationInterval = inDo.CertInterval,
                CriteriaCreditWindow = inDo.CreditWindow ?? 0,
                LinkedProfile = inDo.LinkedProfile == null ? null :
                Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO(inDo.LinkedProfile.ID, inDo.LinkedProfile.Name, inDo.LinkedProfile.Name),
                CriteriaList = inDo.OCMCriteriaByProfiles.Select(n => CompetencyCriteriaConverter.DOtoDTODetail(n.OCMCriteria)).ToList().OrderBy(n=>n.Group).ThenBy(k=>k.Name).ToList(),
                Comment = inDo.Comment,
                UpdateTime = inDo.UpdateTime,
                UpdateTimeStr = Cytebex.POC.DM.Utilities.DateUtilities.ConvertToDateTimeString(inDo.UpdateTime.DateTime),
                Updater = inDo.Updater
            };
        }

        /// <summary>
        /// Rebuilds a profile from a detail DTO. DisplayName, LinkedProfile and UpdateTimeStr are
        /// not carried back. UpdateTime is set to the current time instead of being taken from the
        /// DTO. DeviceModel, CertificationMethod, CertificationPhase and CriteriaList are
        /// dereferenced, so each must be non-null.
        /// </summary>
        internal static OCMProfileDO DTODetaisltoDO(CompetencyProfileDetailDTO inDto)
        {
            OCMProfileDO newProfile = new OCMProfileDO();
            newProfile.ID = inDto.ID;
            newProfile.Name = inDto.Name;
            newProfile.Description = inDto.Description;
            newProfile.DeviceModelPKID = inDto.DeviceModel.ID;
            newProfile.IsOrganizationDefault = inDto.IsOrganizationDefault;
            // Only the ID of CertificationMethod.Automatic turns automatic certification on; any
            // other ID is stored as manual.
            newProfile.AutoCertEnabled = inDto.CertificationMethod.ID == (long)CertificationMethod.Automatic;
            newProfile.CreditWindow = inDto.CriteriaCreditWindow;
            newProfile.Version = inDto.Version;
            // Casting the reference ID back to CertificationPhase and taking ToString stores the
            // member name, which is the form Enum.Parse in DOtoDTO reads back.
            newProfile.CertPhase = ((CertificationPhase)inDto.CertificationPhase.ID).ToString();
            newProfile.CertInterval = inDto.CertificationInterval;
            newProfile.Comment = inDto.Comment;
            newProfile.UpdateTime = DateTimeOffset.Now;
            newProfile.Updater = inDto.Updater;
            // Each selected criterion becomes a new link record. The link holds the criterion's ID
            // and a back-reference to the profile being built, so the links stay attached to this
            // new object rather than to any stored profile.
            newProfile.OCMCriteriaByProfiles = inDto.CriteriaList.Select(n =>new OCMCriteriaByProfileDO()
            {
                CriteriaPKID = n.ID, OCMProfile = newProfile, CreateTime = DateTime.Now
            }).ToList();
            return newProfile;
        }

        /// <summary>
        /// Same as DOstoDTOs, but for the OCMProfileDDO record shape, again ordered newest first.
        /// </summary>
        internal static List<CompetencyProfileDTO> DDOstoDTOs(List<OCMProfileDDO> dolist)
        {
            return dolist.Select(n => DOtoDTO(n)).OrderByDescending(k => k.UpdateTime).ToList();
        }
        /// <summary>
        /// Reads the device model from the flat DeviceModelPKID, DeviceModelName and DMDescription
        /// fields instead of a nested object. LinkedProfile is always null in the result. The other
        /// defaults match the OCMProfileDO overload, including the configured credit window.
        /// </summary>
        public static CompetencyProfileDTO DOtoDTO(OCMProfileDDO inDo)
        {
            return new CompetencyProfileDTO()
            {
                ID = inDo.ID,
                Name = inDo.Name,
                DisplayName = inDo.Name,
                Description = inDo.Description,
                Version = inDo.Version ?? 0,
                DeviceModel = 
                Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO(inDo.DeviceModelPKID , inDo.DeviceModelName, inDo.DMDescription),
                IsOrganizationDefault = inDo.IsOrganizationDefault ?? false,
                CertificationMethod = inDo.AutoCertEnabled ? Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)Cytebex.POC.Framework.CertificationMethod.Automatic, CertificationMethod.Automatic.ToString(), GlobalMgr.Localize(CertificationMethod.Automatic.ToString()))
                                : Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)Cytebex.POC.Framework.CertificationMethod.Manual, CertificationMethod.Manual.ToString(), GlobalMgr.Localize(CertificationMethod.Manual.ToString())),

                CertificationPhase = Cytebex.POC.DM.TemplateService.RefDataUtil.CreateReferenceDTO((long)(Cytebex.POC.Framework.CertificationPhase)Enum.Parse(typeof(Cytebex.POC.Framework.CertificationPhase), inDo.CertPhase),
                                    inDo.CertPhase, GlobalMgr.Localize(inDo.CertPhase)),
                CertificationInterval = inDo.CertInterval,
                CriteriaCreditWindow = inDo.CreditWindow ?? OCMDefaultConfig.DEFAULT_CRITERIA_CREDIT_WINDOW,
                LinkedProfile = null,
                Comment = inDo.Comment,
                UpdateTime = inDo.UpdateTime,
                UpdateTimeStr = Cytebex.POC.DM.Utilities.DateUtilities.ConvertToDateTimeString(inDo.UpdateTime.DateTime),
                Updater = inDo.Updater
            };
        }

    }
}

/*
 * Builds the competency status of one operator's tracker. It loads the operator's events since the
 * last certification, or all of them if the tracker was never certified. Each criterion of the
 * tracker's profile is then checked against those events by counting mapping-key "name:value"
 * pairs. The events are split into credited and not-credited lists, each ordered newest first. The
 * file also has a wrapper that updates tracker credits and then groups the trackers, and a profile
 * lookup that uses the in-memory _allProfiles list when it is set.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Objects;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.GlobalServerManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.Utilities;

namespace Cytebex.POC.DM.OCMManagement
{
    public partial class TrackerMgr
    {
        public CompetencyTrackerStatusDTO GetOprCompetencyEventsById(string Id)
        {
            var ddo = GetOprCmpTrackerDDOById(Id);

            var dto = CreateCompetencyTrackerStatusDTO(ddo);

            var _profile = da.LoadQuery<OCMProfileDO>().FirstOrDefault(n => n.ID == ddo.ProfilePKID);

            IList<OCMOperatorEventDO> oprEvents = null;
            // Events before LastCertifiedDate are left out, so only activity since the latest
            // certification can count. An uncertified tracker uses the operator's whole event
            // history.
            if (ddo.LastCertifiedDate.HasValue)
            {
                oprEvents = da.LoadQuery<OCMOperatorEventDO>().Where(n => n.OperatorPKID == ddo.OperatorPKID && n.EventTime >= ddo.LastCertifiedDate).ToList();
            }
            else
            {
                oprEvents = da.LoadQuery<OCMOperatorEventDO>().Where(n => n.OperatorPKID == ddo.OperatorPKID).ToList();
            }

            var creditElementsList = new List<CmpTrackerCriteriaDTO>();
            if (_profile != null)
            {
                var criteriae = _profile.OCMCriteriaByProfiles;
                foreach (var critera in criteriae)
                {
                    // Only events with at least one content row are offered for matching, because
                    // the matcher compares event contents against the criterion's attributes.
                    var matchEvents = oprEvents.Where(n => n.OCMOperatorEventContents.Count > 0).ToList();
                    var item = _GetMatchingEvent(critera, matchEvents);

                    // A criterion result is kept only when an event satisfied it and that event
                    // earned credit. _GetMatchingEvent leaves OprEventID at zero when no event
                    // matched.
                    if (item.OprEventID != (long)0 && item.Credit)
                    {
                        creditElementsList.Add(item);
                    }
                }
            }

            // Every loaded event lands in exactly one list. If a credited criterion points at it,
            // that criterion's DTO goes to CreditElements. If several criteria matched the same
            // event, only the first one found is added.
            foreach (var item in oprEvents)
            {
                var elementDTO = new CmpTrackerCriteriaDTO();

                var existingMatchDTO = creditElementsList.FirstOrDefault(n  => n.OprEventID == item.ID);
                if (existingMatchDTO != null)
                {
                    dto.CreditElements.Add(existingMatchDTO);
                    continue;
                }

                // Contents become their attribute display names joined with the slash delimiter
                // label, so three contents give three names in one string.
                var criteriaInfoInList = item.OCMOperatorEventContents.Select(n => OCMCommonMgr.GetAttributeDisplayName(n)).ToArray();

                var criteriaInfoString = string.Join(CommonBusinessLabel.Delimiter_Slash, criteriaInfoInList);

                elementDTO.CriteriaInfo = criteriaInfoString;
                var _oprCriteriaCategory = da.LoadQuery<OCMCriteriaCategoryDO>().FirstOrDefault(n => n.ID == item.CriteriaCategoryPKID);

                // The subcategory can match by primary key or by a name equal to the event's
                // subcategory code. When neither matches, SubCategory is left null.
                var _oprCriteriaSubCategory = da.LoadQuery<OCMCriteriaSubCategoryDO>().FirstOrDefault(n => n.ID == item.CriteriaSubCategoryPKID || n.Name == item.CriteriaSubCategoryCode);
                elementDTO.Source = RefDataUtil.CreateReferenceDTO(_oprCriteriaCategory.ID, _oprCriteriaCategory.Name);
                elementDTO.SubCategory = _oprCriteriaSubCategory == null ? null : RefDataUtil.CreateReferenceDTO(_oprCriteriaSubCategory.ID, _oprCriteriaSubCategory.Code, _oprCriteriaSubCategory.Name);
                elementDTO.SubCat = GlobalMgr.Localize(item.CriteriaSubCategoryCode);
                elementDTO.CreditedTime = item.EventTime;
                elementDTO.CreditedTimeStr = DateUtilities.ConvertToDateTimeString(item.EventTime);
                elementDTO.Status = GlobalMgr.Localize(item.Status);
                elementDTO.Credit = false;
                elementDTO.SuperUser = item.CreatorName;
                elementDTO.Comment = item.Comment == null ? string.Empty : item.Comment;
                elementDTO.OprEventID = item.ID;

                dto.NotCreditElements.Add(elementDTO);
            }

            // Both lists are replaced by new lists sorted newest first by CreditedTime.
            dto.CreditElements = dto.CreditElements.OrderByDescending(n => n.CreditedTime).ToList();
            dto.NotCreditElements = dto.NotCreditElements.OrderByDescending(n => n.CreditedTime).ToList();

            return dto;
        }

        /// <summary>
        /// Returns a DTO describing the criterion. When one of the events covers every mapping-key
        /// attribute, the DTO also holds that event's time, status, comment, creator and category.
        /// </summary>
        private CmpTrackerCriteriaDTO _GetMatchingEvent(OCMCriteriaByProfileDO criteria, IList<OCMOperatorEventDO> events)
        {
            var item = new CmpTrackerCriteriaDTO();
            var expectedCriteria = new Dictionary<string, int>();
            // Attributes are ordered by DisplayOrder so that CriteriaInfo reads in display order.
            IEnumerable<OCMCriteriaAttributeValueDO> attrValues = criteria.OCMCriteria.OCMCriteriaAttributeValues.OrderBy(n => n.OCMCriteriaSubCatAttribute.DisplayOrder);
            var criteriaInfoString = string.Join(CommonBusinessLabel.Delimiter_Slash, attrValues.Select(n => OCMCommonMgr.GetAttributeDisplayName(n)).ToArray());

            foreach (OCMCriteriaAttributeValueDO attrValue in attrValues)
            {
                // Only attributes flagged IsMappingKey take part, and a null flag counts as false.
                // A repeated name:value pair raises its count. For example, two "Type:X"
                // attributes give a count of 2, so an event with one Type:X content leaves 1 and
                // fails.
                if (attrValue.OCMCriteriaSubCatAttribute.IsMappingKey ?? false)
                {
                    string key = attrValue.OCMCriteriaSubCatAttribute.Name + ":" + attrValue.Value;
                    if (expectedCriteria.ContainsKey(key))
                    {
                        expectedCriteria[key] = expectedCriteria[key] + 1;
                    }
                    else
                    {
                        expectedCriteria.Add(key, 1);
                    }
                }
            }
            var subCrit = criteria.OCMCriteria.OCMCriteriaCategory;
            var subCat = criteria.OCMCriteria.OCMCriteriaSubCategory;
            item.CriteriaInfo = criteriaInfoString;
            // Until an event matches, Source is an empty reference with ID 0 and the status,
            // comment and time string stay empty.
            item.Source = RefDataUtil.CreateReferenceDTO(0, string.Empty);
            item.SubCategory = RefDataUtil.CreateReferenceDTO(subCat.ID, subCat.Code, subCat.Name);
            item.SubCat = item.SubCategory.Name;
            item.CreditedTimeStr = string.Empty;
            item.Status = string.Empty;
            item.Credit = false;
            item.SuperUser = string.Empty;
            item.Comment = string.Empty;
            item.ProfileID = criteria.OCMProfile.ID;
            item.CriteriaID = criteria.OCMCriteria.ID;
            // Group falls back to 1 when the subcategory has none.
            item.Group = criteria.OCMCriteria.OCMCriteriaSubCategory.Group ?? 1;
            item.Description = criteria.OCMCriteria.Description;

            if (events != null && events.Count > 0)
            {
                foreach (OCMOperatorEventDO evt in events)
                {
                    // Each event gets a fresh copy of the counts so one event's decrements do not
                    // affect the next. Contents that are not expected are ignored. Extra matches
                    // push counts below zero, which still passes.
                    var copyExpectedCriteria = new Dictionary<string, int>(expectedCriteria);
                    foreach (OCMOperatorEventContentDO value in evt.OCMOperatorEventContents)
                    {
                        string keyString = value.Name + ":" + value.Value;
                        if (copyExpectedCriteria.ContainsKey(keyString))
                        {
                            copyExpectedCriteria[keyString] = copyExpectedCriteria[keyString] - 1;
                        }
                    }

                    // With no mapping keys the dictionary is empty and All returns true, so the
                    // first event matches.
                    if (copyExpectedCriteria.Values.All(c => c <= 0))
                    {
                        item.CreditedTime = evt.EventTime;
                        item.CreditedTimeStr = DateUtilities.ConvertToDateTimeString(evt.EventTime);
                        item.Status = GlobalMgr.Localize(evt.Status);
                        // Credit is true only for Completed or Passed, compared case-insensitively
                        // through ToUpper.
                        item.Credit = evt.Status.ToUpper() == OperatorEventStatus.Completed.ToUpper() || evt.Status.ToUpper() == OperatorEventStatus.Passed.ToUpper();
                        item.Comment = evt.Comment == null ? string.Empty : evt.Comment;
                        item.OprEventID = evt.ID;
                        item.SuperUser = evt.CreatorName;
                        var oprCriteriaCategory = GetCriteriaCategoryById(evt.CriteriaCategoryPKID);
                        item.Source = RefDataUtil.CreateReferenceDTO(oprCriteriaCategory.ID, oprCriteriaCategory.Name);

                        // A matching event without credit is recorded, but scanning goes on. A
                        // later crediting event overwrites it and ends the loop. If no event
                        // credits, the item keeps the last matching event.
                        if (item.Credit)
                        {
                            break;
                        }
                    }
                }
            }

            return item;
        }

        public List<CompetencyTrackerDTO> GetTrackersWithStatus(IList<OCMOprCmpTrackerDDO> records)
        {
            // Runs UpdateTrackersCredits on the same records before GroupCmpTrackers builds the
            // returned list from them.
            UpdateTrackersCredits(records);

            return GroupCmpTrackers(records);
        }

        public OCMProfileDO GetOcmProfileById(long? profileId)
        {
            // When _allProfiles is set, the lookup stays in memory and the data access layer is
            // not queried.
            if(_allProfiles != null)
                 return _allProfiles.Where(n => n.ID == profileId).FirstOrDefault();

            return da.LoadQuery<OCMProfileDO>().FirstOrDefault(n => n.ID == profileId);
        }
    }
}

/*
 * Builds one QC tracking profile for a lot from its recent activity. Records returned by
 * InventoryMgr.LoadQCRecentActivity for the first request parameter are sorted newest test first.
 * The newest record fills the profile header: credit window, first credit time, due date, grace
 * period and frequency. Every record adds one entry row. The due date of the Initial phase is
 * computed from the cartridge type's time window; other phases take the next due date stored on
 * the cartridge lot, which is loaded through the same DataAccessor. Missing fluids are added when
 * any record came back, and failures become an error flag with a failure label.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.TemplateService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadQCTrackingHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _LoadQCRecentActivity(request, response), exceptionStatus, null);
            if (exceptionStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return response;
        }

        private void _LoadQCRecentActivity(RequestDO request, ResponseDO response)
        {
            InventoryMgr imanager = new InventoryMgr();
            using (DataAccessor accessor = new DataAccessor())
            {
                // Only the first parameter is read, with no name check; an empty parameter list
                // throws and is reported as a failure.
                string lotdata = request.Parameters[0].Value;
                List<RCMQCRecordDDO> labelresults = imanager.LoadQCRecentActivity(lotdata, accessor);
                int count = 0;
                RCMProfileDTO profiledto = new RCMProfileDTO();
                List<RCMProfileEntryDTO> profileentrylist = new List<RCMProfileEntryDTO>();
                // Sorting newest first means the count == 0 branch fills the header from the
                // latest test.
                List<RCMQCRecordDDO> lstRCM = labelresults.OrderByDescending(c => c.QCTestTime).ToList();

                foreach (var profileentry in lstRCM)
                {
                    if (count == 0)
                    {
                        profiledto.DeviceModel = profileentry.DeviceModel;
                        profiledto.RCMPhaseValue = profileentry.RCMPhase;
                        profiledto.RCMPhase = LabelMgr.GetRuntimeLabel(profileentry.RCMPhase);

                        // The Initial phase takes its credit window from InitialQCTimeWindow, and
                        // every other phase from QCDueWarning; null shows as "-".
                        if (profileentry.RCMPhase == "Initial")
                        {
                            profiledto.QCCreditWindow = (profileentry.InitialQCTimeWindow == null) ? "-" : LabelMgr.GetParameterizedLabel("Configure_days_1", profileentry.InitialQCTimeWindow.ToString());
                        }
                        else
                        {
                            profiledto.QCCreditWindow = (profileentry.QCDueWarning == null) ? "-" : LabelMgr.GetParameterizedLabel("Configure_days_1", profileentry.QCDueWarning.ToString());
                        }

                        // This reads labelresults[0], the first record in the order the manager
                        // returned them, not the first of the sorted list.
                        profiledto.FirstCreditQCtime = (labelresults[0].QCTestTime != null) ? DateUtilities.ConvertToDateTimeString(labelresults[0].QCTestTime) : string.Empty;

                        // Loads the cartridge lot matching the newest record's CartridgeLotPKID.
                        // Both branches below read the result without a null check, so a missing
                        // lot fails the whole request through DMExceptionMgr.
                        var cartridgemodelresults = accessor.LoadQuery<Cytebex.POC.Framework.CartridgeLotDO>().Where(x => x.ID == profileentry.CartridgeLotPKID).FirstOrDefault();
                        if (profiledto.RCMPhaseValue == "Initial")
                        {
                            // The due date starts empty, so it stays empty when there is no test
                            // time or no configured window.
                            profiledto.QCDueDate = string.Empty;
                            if (labelresults[0].QCTestTime != null)
                            {
                                if (cartridgemodelresults.CartridgeType.InitialQCTimeWindow != null)
                                {
                                    int days = Convert.ToInt32(cartridgemodelresults.CartridgeType.InitialQCTimeWindow);
                                    // The due date is the first returned record's test time plus
                                    // the window in whole days; for example, a window of 14 moves
                                    // a test time T forward to T plus 14 days.
                                    DateTime nextQCDue = DateUtilities.ConvertToDateTime(labelresults[0].QCTestTime).AddDays(days);
                                    profiledto.QCDueDate = DateUtilities.ConvertToDateTimeString(nextQCDue);
                                }
                            }

                        }
                        else
                        {
                            profiledto.QCDueDate = (cartridgemodelresults.NextQCDueDate == null) ? string.Empty : DateUtilities.ConvertToDateTimeString(cartridgemodelresults.NextQCDueDate);
                        }

                        // The grace period is set for every phase here, unlike the history view,
                        // which sets it only for Periodic.
                        profiledto.GracePeriod = (profileentry.GracePeriodHours != null) ? LabelMgr.GetParameterizedLabel("Configure_hours_1", profileentry.GracePeriodHours.ToString()) : "-";

                        // Frequency is derived from the schedule text by
                        // InventoryMgr.getQCfrequency; a null or empty schedule leaves it empty.
                        if (!string.IsNullOrEmpty(profileentry.RCMSchedule))
                        {
                            string qcfrequency = InventoryMgr.getQCfrequency(profileentry.RCMSchedule);

                            profiledto.QCFrequency = qcfrequency;
                        }
                        else
                        {
                            profiledto.QCFrequency = string.Empty;
                        }
                    }

                    RCMProfileEntryDTO profileentries = new RCMProfileEntryDTO();
                    profileentries.QCTestTime = (profileentry.QCTestTime == null) ? string.Empty : DateUtilities.ConvertToDateTimeString(profileentry.QCTestTime);
                    profileentries.OperatorName = profileentry.OperatorName;
                    profileentries.DeviceInformation = profileentry.DeviceSerialNum;
                    // A failed result is wrapped in <b> tags for bold display, and .Value requires
                    // every record to carry a status.
                    profileentries.QCResultStatus = (profileentry.QCResultStatus.Value) ? InventoryLabelConstants.Pass : "<b>" + InventoryLabelConstants.Fail + "</b>";
                    // Credited maps true to "Yes", false to "No" and null to an empty string.
                    if (profileentry.Credited != null)
                    {
                        profileentries.IsComplied = (profileentry.Credited.Value) ? "Yes" : "No";
                    }
                    else
                    {
                        profileentries.IsComplied = string.Empty;
                    }
                    profileentries.ControlName = LabelMgr.GetRuntimeLabel(profileentry.ControlTypeName);
                    count++;

                    profileentrylist.Add(profileentries);
                }

                // The count check keeps AddMissingFluids from running with no records. The phase
                // passed is that of labelresults[0], the first record as returned.
                if (labelresults.Count > 0)
                {
                    imanager.AddMissingFluids(profileentrylist, lotdata, labelresults[0].RCMPhase);
                }

                // With no records, Data is still a profile with an empty entry list and no header
                // fields set.
                profiledto.RCMProfileEntryList = profileentrylist;
                response.Data = profiledto;
            }
        }
    }
}

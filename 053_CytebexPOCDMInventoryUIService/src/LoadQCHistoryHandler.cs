/*
 * Builds a lot's QC history as a list of profiles. The first request parameter goes to
 * InventoryMgr.LoadQCHistoryActivity, which returns records grouped by a nullable long key, and
 * each group becomes one RCMProfileDTO. Within a group, records are sorted newest test first; the
 * newest supplies the profile header and every record adds one entry row. After a group yields
 * entries, AddMissingFluids receives the entry list, the lot value and the raw phase. Everything
 * runs on one DataAccessor inside DMExceptionMgr.Process, so a failure anywhere replaces Data with
 * a failure label.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.InventoryManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserServerUIService;
using System.Collections.Generic;
using System.Linq;

namespace Cytebex.POC.DM.InventoryUIService
{
    public class LoadQCHistoryHandler : BaseHandler
    {
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = new ResponseDO();
            ExceptionStatusDO exceptionStatus = new ExceptionStatusDO();
            DMExceptionMgr.Process(() => _LoadQCHistoryActivity(request, response), exceptionStatus, null);
            if (exceptionStatus.Success)
            {
                // Success explicitly clears Error, even if an earlier step had set it.
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, exceptionStatus.Message);
            }
            return response;
        }

        private void _LoadQCHistoryActivity(RequestDO request, ResponseDO response)
        {
            // The accessor is created here and handed to the manager so the load uses it, and it
            // is disposed when the block exits, whether normally or by exception.
            using (DataAccessor accessor = new DataAccessor())
            {
                InventoryMgr imanager = new InventoryMgr();
                // Only the first parameter is read, with no name check; an empty parameter list
                // throws, and the request is reported through the failure path.
                string lotdata = request.Parameters[0].Value;
                List<IGrouping<long?, RCMQCRecordDDO>> labelresults = imanager.LoadQCHistoryActivity(lotdata, accessor);

                List<RCMProfileDTO> lstprofiledo = new List<RCMProfileDTO>();

                foreach (IGrouping<long?, RCMQCRecordDDO> rcmset in labelresults)
                {
                    RCMProfileDTO dobject = new RCMProfileDTO();
                    List<RCMProfileEntryDTO> profileentrylist = new List<RCMProfileEntryDTO>();
                    int count = 0;
                    // Sorting newest first makes the first record of each group the latest test,
                    // and the count == 0 branch uses that record for the profile header.
                    List<RCMQCRecordDDO> lstRCM = rcmset.OrderByDescending(c => c.QCTestTime).ToList();

                    foreach (var rcm in lstRCM)
                    {

                        if (count == 0)
                        {
                            dobject.DeviceModel = rcm.DeviceModel;
                            dobject.RCMPhaseValue = rcm.RCMPhase;
                            dobject.RCMPhase = LabelMgr.GetRuntimeLabel(rcm.RCMPhase);



                            // A null window shows as "-"; otherwise the value, for example 7, is
                            // filled into the Configure_days_1 label.
                            dobject.QCCreditWindow = (rcm.HistoryCreditWindow != null) ? LabelMgr.GetParameterizedLabel("Configure_days_1", rcm.HistoryCreditWindow.ToString()) : "-";
                            // Grace period and frequency are set only for the Periodic phase; for
                            // any other phase this code leaves them unset.
                            if (rcm.RCMPhase == "Periodic")
                            {
                                dobject.GracePeriod = (rcm.HistoryGracePeriod != null) ? LabelMgr.GetParameterizedLabel("Configure_hours_1", rcm.HistoryGracePeriod.ToString()) : "-";
                                dobject.QCFrequency = (rcm.HistoryFrequency != null) ? rcm.HistoryFrequency.ToString() : "-";
                            }

                            dobject.CompleteDate = (rcm.CompleteDate != null) ? rcm.CompleteDate.ToString() : string.Empty;
                            dobject.FirstCreditQCtime = (rcm.CreditWindowStartDTT != null) ? DateUtilities.ConvertToDateTimeString(rcm.CreditWindowStartDTT) : string.Empty;
                            dobject.QCDueDate = (rcm.QCDueDTT != null) ? DateUtilities.ConvertToDateTimeString(rcm.QCDueDTT) : string.Empty;
                            dobject.CompleteDate = (rcm.QCTestTime != null) ? DateUtilities.ConvertToDateTimeString(rcm.QCTestTime) : string.Empty;
                        }


                        RCMProfileEntryDTO profileentries = new RCMProfileEntryDTO();
                        profileentries.QCTestTime = (rcm.QCTestTime != null) ? DateUtilities.ConvertToDateTimeString(rcm.QCTestTime) : string.Empty;
                        profileentries.OperatorName = rcm.OperatorName;
                        profileentries.DeviceInformation = rcm.DeviceSerialNum;
                        // A failed result is wrapped in <b> tags so it is shown in bold. The
                        // status is read through .Value, so every record must carry a result
                        // status.
                        profileentries.QCResultStatus = (rcm.QCResultStatus.Value) ? InventoryLabelConstants.Pass : "<b>" + InventoryLabelConstants.Fail + "</b>";
                        profileentries.ControlName = LabelMgr.GetRuntimeLabel(rcm.ControlTypeName);

                        // Credited has three states: true gives "Yes", false gives "No", and null
                        // gives an empty string.
                        if (rcm.Credited != null)
                        {
                            profileentries.IsComplied = (rcm.Credited.Value) ? "Yes" : "No";
                        }
                        else
                        {
                            profileentries.IsComplied = string.Empty;
                        }
                        // Only the first record of each group has count 0, so the header is filled
                        // once per group.
                        count++;

                        profileentrylist.Add(profileentries);
                    }

                    // Fluids are added only when the group has entries; the raw phase value is
                    // passed, as the configured fluids are stored by it.
                    if (profileentrylist.Count > 0)
                    {
                        imanager.AddMissingFluids(profileentrylist, lotdata, dobject.RCMPhaseValue);
                    }

                    // Each group adds exactly one profile, in the order the groups came back from
                    // the manager.
                    dobject.RCMProfileEntryList = profileentrylist;
                    lstprofiledo.Add(dobject);
                }

                response.Data = lstprofiledo;
            }
        }
    }
}

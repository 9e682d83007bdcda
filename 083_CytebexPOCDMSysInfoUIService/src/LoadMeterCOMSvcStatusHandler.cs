/*
 * Builds a status list for every meter communication server held by the shared MeterCommMonitor
 * instance and returns it as response.Data. Each entry gets the server's ID, a display name looked
 * up in the MeterCOMServerDO table, and the statuses of two named applications. The work runs
 * inside DMExceptionMgr.Process, and the status object it fills decides afterwards whether the
 * response is flagged as an error.
 */
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.ExceptionManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.NotificationMgr;
using Cytebex.POC.DM.UserServerUIService;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;


namespace Cytebex.POC.DM.SysInfoUIService
{
    public class LoadMeterCOMSvcStatusHandler : BaseHandler
    {
        /// <summary>
        /// These keys are looked up in each entry's ApplicationStatuses, so they must match the
        /// application names the monitor records exactly.
        /// </summary>
        private string _PWebCommSvc = "PWebCommSvc";
        private string _PWebCacheUpdateSvc = "PWebCacheUpdateSvc";
                
        public override ResponseDO Process(RequestDO request)
        {
            ResponseDO response = CreateResponseDO(request);
            ExceptionStatusDO ExceptionMgrStatus = new ExceptionStatusDO();

            DMExceptionMgr.Process(() =>
            {
                DataAccessor da = new DataAccessor();
                var list = new List<MeterCOMSvcStatusDTO>();
                
                MeterCommMonitor meterMonitor = MeterCommMonitor.Instance;

                
                foreach (var stat in meterMonitor.MeterCommStatuses)
                {
                    MeterCOMSvcStatusDTO meterComSvcStDTO = new MeterCOMSvcStatusDTO();
                    meterComSvcStDTO.MeterCOMID = stat.Value.ID.ToString();

                    // Name starts empty so that an entry with no matching server row, or a row
                    // with an empty name, still carries an empty name.
                    meterComSvcStDTO.Name = string.Empty;

                    if (!string.IsNullOrEmpty(stat.Value.ID.ToString()))
                    {
                        // One query runs per status entry. OverwriteChanges makes the loaded
                        // entity take the store's current values rather than those of a copy the
                        // context already tracks. The ID is cast to long? so it can be compared
                        // with MeterCOMID.
                        MeterCOMServerDO mdo = da.LoadQuery<MeterCOMServerDO>(MergeOption.OverwriteChanges).Where(c => c.MeterCOMID == (long?)(stat.Value.ID)).FirstOrDefault();
                        if (mdo != null)
                        {
                            meterComSvcStDTO.Name = string.IsNullOrEmpty(mdo.Name) ? string.Empty : mdo.Name;
                        }
                    }                    

                    if (stat.Value.ApplicationStatuses != null)
                    {
                        // When the status map is null or empty, CommSvc and CacheUpdateSvc keep
                        // their default values.
                        if (stat.Value.ApplicationStatuses.Count > 0)
                        {
                            meterComSvcStDTO.CommSvc = stat.Value.ApplicationStatuses.Where(c => c.Key == _PWebCommSvc).FirstOrDefault().Value;
                            meterComSvcStDTO.CacheUpdateSvc = stat.Value.ApplicationStatuses.Where(c => c.Key == _PWebCacheUpdateSvc).FirstOrDefault().Value;
                        }
                    }

                    

                    list.Add(meterComSvcStDTO);
                }

                response.Data = list;
            }, ExceptionMgrStatus);

            // On failure, Data holds the label built from Msg_FailedException_1 and the status
            // message instead of the list.
            if (ExceptionMgrStatus.Success)
            {
                response.Error = false;
            }
            else
            {
                response.Error = true;
                response.Data = LabelMgr.GetParameterizedLabel(MsgConstants.Msg_FailedException_1, ExceptionMgrStatus.Message);
            }

            return response;
        }        
    }
}

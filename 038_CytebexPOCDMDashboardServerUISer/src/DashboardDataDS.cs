/*
 * Assembles the whole dashboard response in one DashboardMainDTO. retrieveDashboardData reads the
 * request's filter values through ReadParameters and fills the user-defined alert and cartridge
 * sections in sequence. It then runs six more loaders in parallel, each assigning a different
 * property of the shared DTO. An exception from that parallel block is logged and not rethrown, so
 * the DTO still returns, with sections whose loader failed left unset. The elapsed time of the
 * call is logged at the end.
 */
using System;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.LogManagement;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.UserManagement;
using Cytebex.POC.DM.Utilities;
using Cytebex.POC.DM.VersionFeature;
using Cytebex.POC.Framework;
namespace Cytebex.POC.DM.DashboardServerUIService
{
    public class DashboardDataDS
    {
        public static DashboardMainDTO retrieveDashboardData(Cytebex.POC.DM.Framework.RequestDO request)
        {
            var dashboarddto = new DashboardMainDTO();
            ReadParameters(request, out string userId, out int LocationPKID, out DateTime StartDate, out DateTime EndDate, out long DeviceModelID);
            dashboarddto.StartDate = StartDate;
            dashboarddto.EndDate = EndDate;
            // Start time for the duration logged before returning.
            DateTime newstart = System.DateTime.Now;
            #region UserDefinedAlertDTO
            // Runs outside the try below, so an exception here propagates to the caller.
            dashboarddto.userdefinealertdata = UserDefinedAlertDataDS.retrieveUserDefinedAlertData(StartDate,EndDate);
            #endregion

            // Cartridge counts use the request's LoginName, not the userId parameter or the date
            // range.
            dashboarddto.cartridgesdatadtolist = CartridgeDataDS.retrieveCartridgeData(request.LoginName);

            #region Multiple threads processing
            try
            {
                var cts = new System.Threading.Tasks.ParallelOptions();
                cts.MaxDegreeOfParallelism = -1;
                // Each action writes its own property, so no two share a target. Parallel.Invoke
                // waits for all of them, and if any throws, the others still complete before an
                // AggregateException is raised.
                System.Threading.Tasks.Parallel.Invoke(cts, new Action[]{
                    //Fill GlobalLocation Filter info
                    () => { dashboarddto.GlobalLocation = LoadLocationDTO(LocationPKID); },
                    //AlertDataDTO
                    () => { dashboarddto.alertdatadtolist = AlertDataDS.retrieveAlertData(userId,LocationPKID,StartDate,EndDate); },
                    //DeviceDataDTO
                    () => { dashboarddto.devicedatadtolist = DeviceDataDS.retrieveDeviceData(userId,LocationPKID,StartDate, EndDate); },
                    //OperatorDataDTO
                    () => { dashboarddto.operatordatadtolist = OperatorDataDS.retrieveOperatorData(userId,LocationPKID,StartDate,EndDate); },
                    //TestDataDTO
                    () => { dashboarddto.testresultdata = TestResultDataDS.retrieveTestResultData(userId,LocationPKID,StartDate,EndDate,DeviceModelID); },
                    //QCDataDTO
                    () => { dashboarddto.qcbardatadtolist = QCDataDS.retrieveQCData(userId,LocationPKID,StartDate,EndDate,DeviceModelID); },
                    //VersionFeatureDTO
                    () => { dashboarddto.versionfeaturedtolist = _GetVersionFeatureProfile(VersionController.GetCurrentVerNumber()); }
                });
            }
            catch (Exception ex)
            {
                // Logged only; the partly filled DTO is still returned.
                LogMgr.Instance.LogError(ex);
            }
            #endregion
            System.DateTime newend = System.DateTime.Now;
            LogMgr.Instance.LogInfo(string.Format("New method Ended:{0} seconds", (newend - newstart).TotalSeconds));
            return dashboarddto;
        }

        /// <summary>
        /// The dashboard's parameters: user, location, start and end by position (1 to 4), the
        /// device model by name; each section's command reads them the same way.
        /// </summary>
        public static void ReadParameters(Cytebex.POC.DM.Framework.RequestDO request, out string userId, out int LocationPKID, out DateTime StartDate, out DateTime EndDate, out long DeviceModelID)
        {
            // Stays 0 when the request has no deviceModelPKID parameter.
            DeviceModelID = 0;
            // Found by name, while the other values come from fixed positions 1 to 4, so
            // Parameters must hold at least five entries in that order.
            var parameterDevicemodel = request.Parameters.Where(c => c.Name == "deviceModelPKID").FirstOrDefault();
            if (parameterDevicemodel != null)
            {
                DeviceModelID = Convert.ToInt64(parameterDevicemodel.Value);
            }
            userId = request.Parameters[1].Value;
            // Convert.ToInt32 returns 0 for null and throws FormatException for non-numeric text.
            LocationPKID = Convert.ToInt32(request.Parameters[2].Value);
            // Fallback range, used separately for each date left null or empty.
            DurationDTO dateduration = FilterMgr.GetDefaultGlobalDateRange();
            // A supplied date is converted with time "00:00"; null or empty falls back to the
            // default range's end.
            EndDate = request.Parameters[4].Value != null && request.Parameters[4].Value != "" ? DateUtilities.ConvertToDateTime(request.Parameters[4].Value, "00:00") : dateduration.EndDate;
            StartDate = request.Parameters[3].Value != null && request.Parameters[3].Value != "" ? DateUtilities.ConvertToDateTime(request.Parameters[3].Value, "00:00") : dateduration.StartDate;
        }

        /// <summary>
        /// Returns the operator tile feature flags for a version. Version 3 enables
        /// Dashboard_OPR_Awaiting and links New and Awaiting to Operator_CompetencyTracker.
        /// Versions 1, 2 and any other number disable Awaiting with an empty link and link New to
        /// Operator_Home. Flags are the strings "1" and "0".
        /// </summary>
        private static VersionFeatureDTO[] _GetVersionFeatureProfile(int versionnumber)
        {
            // Replaced in every branch, since default catches all other values.
            VersionFeatureDTO[] list= new VersionFeatureDTO[0];
            switch (versionnumber)
            {
                case 3:
                    list = new VersionFeatureDTO[]
                               {
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_New",IsEnabled="1",LinkPage="Operator_CompetencyTracker"},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Awaiting",IsEnabled="1",LinkPage="Operator_CompetencyTracker"},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Certified",IsEnabled="1",LinkPage="Operator_Certification"},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Due",IsEnabled="1",LinkPage="Operator_Certification"},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Expired",IsEnabled="1",LinkPage="Operator_Certification"},
                               };
                    break;
                case 1:
                case 2:
                default:
                    list = new VersionFeatureDTO[]
                               {
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_New",IsEnabled="1",LinkPage="Operator_Home"},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Awaiting",IsEnabled="0",LinkPage=""},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Certified",IsEnabled="1",LinkPage="Operator_Certification"},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Due",IsEnabled="1",LinkPage="Operator_Certification"},
                                   new VersionFeatureDTO(){FeatureKey="Dashboard_OPR_Expired",IsEnabled="1",LinkPage="Operator_Certification"},
                               };
                    break;
            }
            return list;
        }

        #region Get Global Location Filter Info
        /// <summary>
        /// Looks up the location by ID; if none matches, an empty LocationDTO with default fields
        /// is returned rather than null.
        /// </summary>
        private static LocationDTO LoadLocationDTO(int LocationPKID)
        {
            var dataAccessor = new DataAccessor();
            var loc = dataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.ID == LocationPKID).FirstOrDefault();
            var globalLocation = new LocationDTO();
            if (loc != null)
            {
                globalLocation.ID = loc.ID;
                globalLocation.SequenceNum = loc.SequenceNum;
                globalLocation.text = loc.Name;
            }
            return globalLocation;
        }
        #endregion 
    }
}

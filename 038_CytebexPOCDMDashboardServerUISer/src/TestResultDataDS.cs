/*
 * Builds pie chart data for the dashboard from patient test results, from QC results, or from both
 * together. Each method gathers counts from a count manager, fetching the patient counts in
 * parallel. It wraps each count in a chart element with a label, colour, element id, CSS class and
 * display order, sorts the elements by that order and sets a total. The shared options let
 * Parallel.Invoke run the calls with no limit on concurrency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cytebex.POC.DM.CommonLogicMgmt;
using Cytebex.POC.DM.TemplateService;
using Cytebex.POC.DM.LogManagement;

namespace Cytebex.POC.DM.DashboardServerUIService
{
    /// <summary>
    /// TestResultData Dashboard represent common methods for TestResultData Dashboard UI.
    /// </summary>
    public class TestResultDataDS
    {
        /// <summary>
        /// A MaxDegreeOfParallelism of -1 means no limit; this one static instance is shared by
        /// every call in the class.
        /// </summary>
        static ParallelOptions op = new ParallelOptions()
        {
            MaxDegreeOfParallelism = -1
        };
        /// <summary>
        /// Retrieve the pie chart data.
        /// </summary>
        /// <returns></returns>
        public static DashboardPieData retrieveTestResultData(string userId, int LocationPKID, 
            DateTime StartDate, DateTime EndDate, Int64 DeviceModelID)
        {
            DashboardPieData pieData = new DashboardPieData();

            List<DashboardItemDTO> result = new List<DashboardItemDTO>();
            var _countMgr = new CountMgr();
            // The three counts are assigned inside parallel actions, and each action writes only
            // its own variable.
            int patientSuccessfulCount = 0, patientOnlyAlertedCount = 0, incompletePatientTestCount = 0;

            // Invoke returns after all three queries finish. An exception in any of them surfaces
            // as an AggregateException and leaves this method without a result.
            Parallel.Invoke(op,
                () => { patientSuccessfulCount = _countMgr.GetSuccessfulPatientTestsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID); },
                () => { patientOnlyAlertedCount = _countMgr.GetAlertedPatientTestsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID); },
                () => { incompletePatientTestCount = _countMgr.GetIncompletePatientTestsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID); }
            );

            result.Add(ConstructPieElement(DashboardUILabel.SuccessfulPatientTests, patientSuccessfulCount, "#3daf2c",
                    "SuccessfulPatientTests", "KeyTextNotLink", 1));
            result.Add(ConstructPieElement(DashboardUILabel.AlertedPatientTests, patientOnlyAlertedCount, "#ff5a00",
                    "AlertedPatientTests", "KeyTextLink", 2));
            result.Add(ConstructPieElement(DashboardUILabel.IncompletePatientTests, incompletePatientTestCount, "#43a8c7",
                       "IncompletePatientTests", "KeyTextLink", 3));

            pieData.ItemDTOList = result.OrderBy(d => d.DisplayOrder).ToList();
            // The total is the sum of the three slices, e.g. 50 successful, 5 alerted and 3
            // incomplete give 58.
            pieData.TotalCount = patientSuccessfulCount + patientOnlyAlertedCount + incompletePatientTestCount;
            return pieData;
        }

        /// <summary>
        /// Retrieve the QC Pie DaTa
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="LocationPKID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="DeviceModelID"></param>
        /// <returns></returns>
        public static DashboardPieData retrieveQCData(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, Int64 DeviceModelID)
        {
            DashboardPieData pieData = new DashboardPieData();

            List<DashboardItemDTO> result = new List<DashboardItemDTO>();
            CountMgr _countMgr = new CountMgr();

            // One query supplies the failed, passed, incomplete and total QC counts, so all four
            // come from the same read.
            QCCountContent countContent = _countMgr.GetQCCountContent(userId, LocationPKID, StartDate, EndDate, DeviceModelID);
            int failedCount = countContent.ControlFailedCount;
            int passedCount = countContent.ControlPassedCount;
            int incompleteCount = countContent.AllQCIncompleteCount;
            int totalCount = countContent.QCCountTotal;

            result.Add(ConstructPieElement(DashboardUILabel.PassedQCTests, passedCount, "#6bc04b",
                      "PassedQCTests", "KeyTextNotLink", 1));
            result.Add(ConstructPieElement(DashboardUILabel.FailedQCTests, failedCount, "#ff8100",
                      "FailedQCTests", "KeyTextLink", 2));
            result.Add(ConstructPieElement(DashboardUILabel.IncompleteQCTests, incompleteCount, "#ecaa00",
                         "IncompleteQCTests", "KeyTextLink", 3));

            pieData.ItemDTOList = result.OrderBy(d => d.DisplayOrder).ToList();

            // The total comes straight from the query's QCCountTotal instead of being added up
            // from the three slices.
            pieData.TotalCount = totalCount;

            return pieData;
        }

        /// <summary>
        /// Retrieve the pie chart data.
        /// </summary>
        /// <returns></returns>
        public static DashboardPieData retrieveAllData(string userId, int LocationPKID, DateTime StartDate, DateTime EndDate, Int64 DeviceModelID)
        {
            DashboardPieData pieData = new DashboardPieData();

            List<DashboardItemDTO> result = new List<DashboardItemDTO>();
            CountMgr _countMgr = new CountMgr();
            // countContent starts null and is set by the fourth parallel action. Every count
            // starts at 0, so the finally block has values to use even when the queries fail.
            QCCountContent countContent = null;
            int patientSuccessfulCount = 0, patientOnlyAlertedCount = 0, incompletePatientTestsCount = 0;
            int failedCount = 0, passedCount = 0, incompleteCount = 0, allCount = 0;
            // If any query throws, Invoke throws an AggregateException after the other actions
            // finish. The catch only logs it; counts already assigned by finished actions keep
            // their values and the rest stay 0.
            try
            {
                Parallel.Invoke(op,
                    () => { patientSuccessfulCount = _countMgr.GetSuccessfulPatientTestsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID); },
                    () => { patientOnlyAlertedCount = _countMgr.GetAlertedPatientTestsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID); },
                    () => { incompletePatientTestsCount = _countMgr.GetIncompletePatientTestsCount(userId, LocationPKID, StartDate, EndDate, DeviceModelID); },
                    () => { countContent = _countMgr.GetQCCountContent(userId, LocationPKID, StartDate, EndDate, DeviceModelID); }
                );

                failedCount = countContent.ControlFailedCount;
                passedCount = countContent.ControlPassedCount;
                incompleteCount = countContent.AllQCIncompleteCount;
                // The grand total adds the QC total from the query to the three patient counts,
                // e.g. a QC total of 20 plus 50, 5 and 3 gives 78.
                allCount = countContent.QCCountTotal + patientSuccessfulCount + patientOnlyAlertedCount + incompletePatientTestsCount;
            }
            catch (Exception ex)
            {
                LogMgr.Instance.LogError(ex);
            }
            finally
            {
                // The finally block always builds all six elements, so the chart keeps its full
                // shape with 0 for any count not read. After a caught failure the total stays 0,
                // because it is assigned last in the try block.
                result.Add(ConstructPieElement(DashboardUILabel.SuccessfulPatientTests, patientSuccessfulCount, "#3daf2c",
                        "SuccessfulPatientTests", "KeyTextNotLink", 1));
                result.Add(ConstructPieElement(DashboardUILabel.AlertedPatientTests, patientOnlyAlertedCount, "#ff5a00",
                        "AlertedPatientTests", "KeyTextLink", 2));
                result.Add(ConstructPieElement(DashboardUILabel.IncompletePatientTests, incompletePatientTestsCount, "#43a8c7",
                           "IncompletePatientTests", "KeyTextLink", 3));

                // QC elements continue the display order at 4 to 6, after the three patient
                // elements.
                result.Add(ConstructPieElement(DashboardUILabel.PassedQCTests, passedCount, "#6bc04b",
                           "PassedQCTests", "KeyTextNotLink", 4));
                result.Add(ConstructPieElement(DashboardUILabel.FailedQCTests, failedCount, "#ff8100",
                           "FailedQCTests", "KeyTextLink", 5));
                result.Add(ConstructPieElement(DashboardUILabel.IncompleteQCTests, incompleteCount, "#ecaa00",
                             "IncompleteQCTests", "KeyTextLink", 6));
                pieData.ItemDTOList = result.OrderBy(d => d.DisplayOrder).ToList();
                pieData.TotalCount = allCount;
            }

          
            return pieData;
        }

        /// <summary>
        /// Construct a pie chart element.
        /// </summary>
        public static DashboardItemDTO ConstructPieElement(string label, int count, string colorscale,  string id, string className, int displayOrder)
        {

            // Only copies its arguments into a new item; the caller chooses the display order that
            // the OrderBy calls sort on.
            return new DashboardItemDTO()
            {
                label = label,
                DisplayOrder = displayOrder,
                count = count,
                colorscale = colorscale,
                id = id,
                className = className
            };
        }
    }
}

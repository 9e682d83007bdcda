/*
 * Turns one parsed ASTM message into common patient and QC result inputs and hands them to the
 * results persister. ConvertDtosToInput walks each patient group and each panel, sends each panel
 * to either the QC list or the patient list, and builds test items through GetTestItemInput. It
 * then calls SavePatientTestResults and SaveQCTestResults, which persist the results and then
 * stamp the device's last download time. The device input is looked up once through GetDevice and
 * kept in a field, so every result this instance converts shares it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.ASTMDeviceBaseConnector;
using Cytebex.POC.Common.Utilities.Logger;
using Cytebex.POC.DM.DeviceManagement;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.ASTMPiccoloDriver
{
    /// <summary>
    /// This class mapping ASTM result DTOs to common results input DTOs. And then call TestResultsMgmt dll to persist data and run business logic.
    /// </summary>
    public class PiccoloDataExhangerMgr : IDataExchangerMgr
    {
        private DMLogger _logger;

        public PiccoloDataExhangerMgr(DMLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Filled by the first panel converted on this instance and reused for every later panel
        /// and message. Because of this, all results carry the same device, and the save methods
        /// can read the serial from the first list entry.
        /// </summary>
        private DeviceInputDTO deviceDTO = null;
        /// <summary>
        /// Returns false only when an exception escapes conversion. A failed save is logged under
        /// ASTM300, but the method still returns true.
        /// </summary>
        public bool ConvertDtosToInput(ASTMMessageResultGroupDTO msgResultGroupDTO)
        {
            bool result = true;
            try
            {
                // A processing ID equal to "D" marks every result from this message as demo data.
                var isDemoMessage = msgResultGroupDTO.ProcessingID == PiccoloDataValue.ProcessingID.Demo;
                List<CommonPatientResultInputDTO> patientResultInputList = new List<CommonPatientResultInputDTO>();
                List<CommonQCResultInputDTO> qcResultInputList = new List<CommonQCResultInputDTO>();

                _logger.LogContent("Inside ConvertDtosToInput. start to process each patientResult.");

                foreach (ASTMPatientResultGroupDTO patientResult in msgResultGroupDTO.PatientResults)
                {
                    // A patient group with null or empty results is logged and skipped, so it
                    // produces no input at all.
                    if (patientResult.ASTMResults == null || patientResult.ASTMResults.Count == 0)
                    {
                        _logger.LogError("ASTM300", "The patient has no test result");
                        continue;
                    }
                    // If even one panel in the group has no result items, no panel of that group
                    // takes the QC path and all of them become patient results with ERROR status.
                    // For example, three panels with one empty give three ERROR patient results.
                    int emptyPanelResultCount = patientResult.ASTMResults.Where(n => n.ResultItems.Count <= 0).Count();
                    bool hasEmptyResult = emptyPanelResultCount > 0;

                    // Patient-level comment texts, appended later after each patient panel's own
                    // notes. QC results do not get them.
                    List<string> patientExtraNotes = null;
                    if (patientResult.ExtraComments != null && patientResult.ExtraComments.Count > 0)
                    {
                        patientExtraNotes = patientResult.ExtraComments.Select(k => k.CommentText).ToList();
                    }

                    // Reset for each patient group and set to the name of each patient panel. A QC
                    // panel therefore uses the name of the last patient panel before it in the
                    // same group as reagent info, or an empty string if it comes first.
                    string reagentInfo = string.Empty;
                    foreach (ASTMResultDTO resultDTO in patientResult.ASTMResults)
                    {
                        #region SetExtraItems
                        // A new list is built for each panel, so extra items are never shared
                        // between results. The message time is the same for all panels of the
                        // message.
                        IList<ExtraItemInputDTO> extraItems = new List<ExtraItemInputDTO>();
                        extraItems.Add(new ExtraItemInputDTO() { Name = "SpecVersion", Value = resultDTO.SpecVersion });
                        extraItems.Add(new ExtraItemInputDTO() { Name = "MessageDateTime", Value = msgResultGroupDTO.DateTimeOfMsg.ToString() });
                        extraItems.Add(new ExtraItemInputDTO() { Name = "Race", Value = resultDTO.Race });
                        extraItems.Add(new ExtraItemInputDTO() { Name = "AlternativePID", Value = resultDTO.AlternativePID });
                        extraItems.Add(new ExtraItemInputDTO() { Name = "PatientPhone", Value = resultDTO.PatientPhone });
                        extraItems.Add(new ExtraItemInputDTO() { Name = "RangeLable", Value = resultDTO.RangeLable });
                        extraItems.Add(new ExtraItemInputDTO() { Name = "OrderPhysician", Value = resultDTO.OrderPhysician });
                        #endregion SetExtraItems

                        if (!hasEmptyResult && resultDTO.PanelName.Contains(PiccoloDataValue.IQC_FLAG))
                        {
                            OperatorInputDTO opDTO = new OperatorInputDTO() { OperatorID = resultDTO.OperatorID };
                            ReagentInputDTO rgtDTO = new ReagentInputDTO(reagentInfo, resultDTO.LotNum);
                            CommonQCResultInputDTO qcResult = new CommonQCResultInputDTO(opDTO, rgtDTO, resultDTO.ResultItems.Select(n => GetTestItemInput(n)).ToArray(), string.Empty, resultDTO.OrderDate, TestResultType.QC, 
                                                                                         ResultStatus.Normal, isDemoMessage, null);
                            qcResult.Notes = resultDTO.ExtraComments != null && resultDTO.ExtraComments.Count > 0 ? resultDTO.ExtraComments.Select(k => k.CommentText).ToList() : null;

                            // Only the first result to reach here does the lookup. Its serial
                            // number and test location then apply to all later results, whatever
                            // serial those results report.
                            if (deviceDTO == null)
                            {
                                string errorNote;
                                deviceDTO = GetDevice(resultDTO.DeviceSerialNumber, out errorNote);
                                deviceDTO.RemoteIPAddress = resultDTO.TestLocation;
                            }
                            qcResult.DeviceDTO = deviceDTO;
                            qcResult.ExtraItems = extraItems;
                            qcResultInputList.Add(qcResult);
                        }
                        else
                        {
                            OperatorInputDTO opDTO = new OperatorInputDTO() { OperatorID = resultDTO.OperatorID };
                            ReagentInputDTO rgtDTO = new ReagentInputDTO(resultDTO.PanelName, resultDTO.LotNum);
                            // Date of birth is passed as an eight-digit yyyyMMdd string, and the
                            // first three patient fields are left empty.
                            CommonPatientResultInputDTO patientResultDTO = new CommonPatientResultInputDTO(opDTO, rgtDTO, resultDTO.ResultItems.Select(n => GetTestItemInput(n)).ToArray(), string.Empty,
                                                                                                           resultDTO.OrderDate, TestResultType.PATIENT, hasEmptyResult ? ResultStatus.ERROR : ResultStatus.Normal, isDemoMessage, string.Empty,
                                                                                                           new PatientInputDTO(string.Empty, string.Empty, string.Empty,
                                                                                                                                           resultDTO.PatientID, resultDTO.Sex,
                                                                                                                                           resultDTO.DOB.ToString("yyyyMMdd")));
                            reagentInfo = resultDTO.PanelName;
                            patientResultDTO.PatientDTO.Age = resultDTO.PatientAge;
                            patientResultDTO.PatientDTO.AgeUnit = resultDTO.PatientAgeUnit;

                            // Panel comments come first, then patient-level comments are appended,
                            // creating the list if the panel had none. For example, one panel
                            // comment plus two patient comments give three notes in that order.
                            patientResultDTO.Notes = resultDTO.ExtraComments != null && resultDTO.ExtraComments.Count > 0 ? resultDTO.ExtraComments.Select(k => k.CommentText).ToList() : null;
                            if (patientExtraNotes != null && patientExtraNotes.Count > 0)
                            {
                                if (patientResultDTO.Notes == null)
                                {
                                    patientResultDTO.Notes = new List<string>();
                                }
                                foreach (string note in patientExtraNotes)
                                {
                                    patientResultDTO.Notes.Add(note);
                                }
                            }

                            if (deviceDTO == null)
                            {
                                string errorNote;
                                deviceDTO = GetDevice(resultDTO.DeviceSerialNumber, out errorNote);
                                deviceDTO.RemoteIPAddress = resultDTO.TestLocation;
                            }
                            patientResultDTO.DeviceDTO = deviceDTO;
                            patientResultDTO.ExtraItems = extraItems;
                            patientResultInputList.Add(patientResultDTO);
                        }
                    }
                }

                // Patients are saved before QC results. Each save failure is only logged, so the
                // QC save still runs after a failed patient save.
                if (patientResultInputList != null && patientResultInputList.Count > 0)
                {
                    string innerErrorNote = string.Empty;
                    if (!SavePatientTestResults(patientResultInputList, out innerErrorNote))
                    {
                        _logger.LogError("ASTM300", innerErrorNote);
                    }
                }

                if (qcResultInputList != null && qcResultInputList.Count > 0)
                {
                    string innerErrorNote = string.Empty;
                    if (!SaveQCTestResults(qcResultInputList, out innerErrorNote))
                    {
                        _logger.LogError("ASTM300", innerErrorNote);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception during conversion skips both saves, since they come after the loop.
                // Only the stack trace is logged, not the exception message.
                _logger.LogError(string.Format("Error Code: {0} Error Message: {1} Error Details: {2}", "ASTM300",
                                                                                  "There is an exception when convert ASTM group DTOs to input DTOs.", ex.StackTrace));
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Splits the reference range into low and high bounds. Split receives the characters of
        /// the divider, not the whole word, so it breaks on each 't' or 'o' and drops the empty
        /// piece between them. For example, "3.5 to 7.2" gives "3.5 " and " 7.2", which are trimmed
        /// to 3.5 and 7.2. A single piece leaves high empty, and a null range leaves both empty.
        /// </summary>
        private TestItemInputDTO GetTestItemInput(ASTMResultItemDTO n)
        {
            string low = string.Empty;
            string high = string.Empty;
            if (n.RangeValue != null)
            {
                string[] ranges = n.RangeValue.Split(PiccoloDataValue.RangeDivider.ToArray(), StringSplitOptions.RemoveEmptyEntries);
                low = ranges == null || ranges.Count() < 1 ? string.Empty : ranges[0].Trim();
                high = ranges == null || ranges.Count() < 2 ? string.Empty : ranges[1].Trim();
            }
            // The analyte name fills both name fields. Item comments become notes, or null when
            // there are none.
            return new TestItemInputDTO(n.AnalyteName, n.AnalyteName, n.Value, n.Uint, low, high, string.Empty, string.Empty, string.Empty, string.Empty, n.Interpretation,
                                        n.ResultStatus, string.Empty,
                                        n.ExtraComments != null && n.ExtraComments.Count > 0 ? n.ExtraComments.Select(k => k.CommentText).ToList() : null, false);
        }

        /// <summary>
        /// Returns the persister's result; on success, it instead returns the result of setting the
        /// device's last download time to now, using the first entry's device serial. errorNote
        /// then holds the note from whichever step ran last. Exceptions become false with an
        /// ASTM300 note.
        /// </summary>
        public static bool SavePatientTestResults(List<CommonPatientResultInputDTO> patientResultList, out string errorNote)
        {
            errorNote = string.Empty;
            bool result = true;
            try
            {
                result = TestResultsManagement.PiccoloPersisterMgr.Process(patientResultList, out errorNote);
                if (result)
                {
                    result = _UpdateDeviceLastDownloadTime(patientResultList[0].DeviceDTO.SerialID, DateTimeOffset.Now, out errorNote);
                }
            }
            catch (Exception ex)
            {
                result = false;
                errorNote = string.Format("Error Code: {0} Error Message: {1} Error Details: {2}", "ASTM300", ex.Message, ex.StackTrace);
            }
            return result;
        }

        /// <summary>
        /// Same steps as SavePatientTestResults, applied to QC inputs. On exception, the note holds
        /// the message and stack trace without an error code.
        /// </summary>
        public static bool SaveQCTestResults(List<CommonQCResultInputDTO> qcResultList, out string errorNote)
        {
            errorNote = string.Empty;
            bool result = true;
            try
            {
                result = TestResultsManagement.PiccoloPersisterMgr.Process(qcResultList, out errorNote);

                if (result)
                {
                    result = _UpdateDeviceLastDownloadTime(qcResultList[0].DeviceDTO.SerialID, DateTimeOffset.Now, out errorNote);
                }
            }
            catch (Exception ex)
            {
                result = false;
                errorNote = ex.Message + " StackTrace:" + ex.StackTrace;
            }
            return result;
        }

        public bool SaveTestResults(ASTMMessageResultGroupDTO testResult)
        {
            _logger.LogVerbose("PiccoloDataExhangerMgr SaveTestResults");
            return true;
        }

        /// <summary>
        /// Looks up the device by a fixed device type name and the given serial, and passes the
        /// lookup's error note back to the caller.
        /// </summary>
        public static DeviceInputDTO GetDevice(string deviceSN, out string errorNote)
        {
            errorNote = "";
            DeviceManager dm = new DeviceManager();
            DeviceInputDTO device = dm.GetDFDeviceBySerialNo("piccolo xpress", deviceSN, out errorNote);
            return device;
        }
        /// <summary>
        /// Builds a device context from only the fixed type name and serial, and asks DeviceManager
        /// to record the given time as the last download time.
        /// </summary>
        private static bool _UpdateDeviceLastDownloadTime(string deviceSN, DateTimeOffset downloadTime, out string errorNote)
        {
            errorNote = string.Empty;
            DeviceContextDTO deviceContext = new DeviceContextDTO();
            deviceContext.Device = new DeviceInputDTO("piccolo xpress", deviceSN);

            DeviceManager dm = new DeviceManager();
            return dm.UpdateDeviceLastDownloadTime(deviceContext, downloadTime, out errorNote);
        }
    }
}

/*
 * Turns device uploads into stored records: patient test results, QC results and operation logs.
 * Both result paths run the same steps on a TestRecordDO: check and certify the operator, attach
 * the caller's device and its location, unpack a serialized extended-data annotation, move coded
 * annotations into record fields, then pass the record to a manager's Add. When Add returns a
 * result, the device's test count is raised by one and saved with its location. The QC path also
 * collects cartridge lots updated from the result. Operation logs become audit-trail entries
 * tagged with device details.
 */
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.POCT1Connectors;
using Cytebex.POC.DM.AudiTrailMgmt;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.DM.OperatorManagement;
using Cytebex.POC.DM.PatientManagement;
using Cytebex.POC.DM.QCTestResultsManagement;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.Utilities.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.DM.DeviceManagement;
using System.Threading;

namespace Cytebex.POC.DM.BulldogDevice
{
    public class BulldogDevice : IDevice
    {
        // tag delimiter
        private const char NOTE_DELIMITER = '^';

        /// <summary>
        /// Holds each cartridge lot returned after a saved QC result. Entries are only ever added,
        /// so the list grows for the life of this instance, and CartridgeLotList hands out this
        /// same list.
        /// </summary>
        private List<RCMCartridgeLot> _cartridgeLotList = new List<RCMCartridgeLot>();
        private DeviceManager _deviceManager = new DeviceManager();

        #region Data Processing
        public DeviceDO CreateDO()
        {
            DeviceDO deviceDo = new DeviceDO();
            return deviceDo;
        }

        public string GetConnectivityType()
        {
            return "DM.BulldogConnectivity";
        }

        public List<RCMCartridgeLot> CartridgeLotList
        {
            get { return _cartridgeLotList; }
        }

        /// <summary>
        /// MergeOption.OverwriteChanges refreshes any cached copy from the store. First throws
        /// InvalidOperationException when no record has a matching Device ID, and the accessor is
        /// disposed before the caller uses the result.
        /// </summary>
        public DataDownLoadDO GetDataDownloadInfo(DeviceDO device)
        {
            using (var dataAccessor = new DataAccessor())
            {
                return dataAccessor.LoadQuery<DataDownLoadDO>(MergeOption.OverwriteChanges).First(c => c.Device.ID == device.ID);
            }
        }

        /// <summary>
        /// Order matters here. The device must be attached before unpacking, because both
        /// extended-data steps write DeviceTestCount through record.Device. Unpacking must also
        /// come before extraction, so the serialized annotation is replaced before coded
        /// annotations are read.
        /// </summary>
        public void ProcessData(DeviceDO deviceDO, TestRecordDO record)
        {
            // perform CLIA checking - operator validation, operator certification
            _OperatorValidation(record, deviceDO);
            IPatientMgr patientMgr = (IPatientMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientMgr);
            record.PatientIDVerified = patientMgr.IsValidPatient(record.PatientID, record.Patient);
            record.Device = deviceDO;
            record.Location = record.Device.Location;
            record.Cartridge = null;

            _UnpackExtendedTestData(record);
            _ExtractExtendedTestData(record);


            // Add patient test result and perform proper post-processing
            var patientTestRecordMgr =
                (IPatientTestRecordMgr)
                CommonObjectFactory.CreateObject(ObjectNames.PatientTestRecordMgr);
            var resultRecord = patientTestRecordMgr.Add(record);

            // Update test instrument test count and location  
            if (resultRecord != null)
            {
                // Since record.Device is the caller's deviceDO, DeviceTestCount already holds any
                // count taken from the payload or a CNT annotation. The saved count is that value
                // plus one, so 41 becomes 42, and a null count gives 1.
                long? testCount = (record.Device.DeviceTestCount ?? 0L) + 1L;
                _deviceManager.UpdateDeviceTestInfo(deviceDO.ID, testCount, deviceDO.Location.Name);
                TraceLog.LogInfo("BulldogDevice", "Patient Test Result saved to database");
            }
        }

        /// <summary>
        /// Each log becomes one audit-trail entry: the log text followed by a tag naming the device
        /// model, serial ID, computer name and location. A new AuditTrailMgr is created for every
        /// entry.
        /// </summary>
        public void ProcessOperationLogs(DeviceDO deviceDO, List<OperationLogDO> operationLogs)
        {
            foreach (OperationLogDO operationLog in operationLogs)
            {
                string tagLine = string.Format(" for Device Type {0}, Serial ID {1}, Computer Name {2}, Location {3}",
                                               deviceDO.DeviceModel.Name,
                                               deviceDO.SerialID,
                                               deviceDO.ComputerName,
                                               deviceDO.Location.Name);
                string description = operationLog.Description + tagLine;
                var auditTrailMgr = new AuditTrailMgr();
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceManagement, AuditTrailEventName.LogInformation, false, String.Empty, deviceDO.ID.ToString(), GetType().ToString(), description, "CON");
                TraceLog.LogInfo("BulldogDevice", "Audit Trail saved to database");
           }
        }

        /// <summary>
        /// Runs the same steps as ProcessData on the wrapped TestRecord, but skips patient
        /// verification and uses the QC overload of unpacking.
        /// </summary>
        public void ProcessQCData(DeviceDO deviceDO, QCRecordDO record)
        {
            // perform CLIA checking - operator validation, operator certification.
            _OperatorValidation(record.TestRecord, deviceDO);
            record.TestRecord.Device = deviceDO;
            record.TestRecord.Location = record.TestRecord.Device.Location;
            record.TestRecord.Cartridge = null;

            _UnpackExtendedTestData(record);
            _ExtractExtendedTestData(record.TestRecord);

            // Add QC test result and perform proper post processing if required
            var qcTestRecordMgr =
                (IQCTestRecordMgr)
                CommonObjectFactory.CreateObject(ObjectNames.QCTestRecordMgr);
            var newQCResult = qcTestRecordMgr.Add(record);

            if (newQCResult != null)
            {
                // The cartridge lot is updated only from a saved QC result, and a non-null lot is
                // kept for callers of CartridgeLotList.
                IRCMMgr rcmMgr = RCMMgr.GetInstance();
                RCMCartridgeLot cartridgeLot = rcmMgr.UpdateCartridgeLot(newQCResult);
                if (cartridgeLot != null)
                {
                    _cartridgeLotList.Add(cartridgeLot);
                }
                long? testCount = (record.TestRecord.Device.DeviceTestCount ?? 0L) + 1L;
                _deviceManager.UpdateDeviceTestInfo(deviceDO.ID, testCount, deviceDO.Location.Name);
            }
            TraceLog.LogInfo("BulldogDevice", "QC Test Result saved to database");
        }

        #endregion

        /// <summary>
        /// An unknown operator code is never certified, and its name parts are appended to
        /// OriginalOperatorID. For example, 'X7' with last name L and first name F becomes 'X7 (L,
        /// F)', while a null last name with first name F gives 'X7 (, F)'. A known operator's
        /// certification is checked against this device.
        /// </summary>
        private void _OperatorValidation(TestRecordDO record, DeviceDO deviceDO)
        {
            IOperatorMgr operatorMgr = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);
            record.InvalidOperator = !operatorMgr.IsValidOperator(record.Operator.Code);
            if (record.InvalidOperator == true)
            {
                record.OperatorCertified = false;
                // Save the operator name by appending it to the OriginalOperatorID field.
                record.OriginalOperatorID = record.OriginalOperatorID + " (";
                if (record.Operator.LastName != null)
                {
                    record.OriginalOperatorID = record.OriginalOperatorID + record.Operator.LastName;
                }
                if (record.Operator.FirstName != null)
                {
                    record.OriginalOperatorID = record.OriginalOperatorID + ", " + record.Operator.FirstName;
                }
                if (record.Operator.MiddleName != null)
                {
                    record.OriginalOperatorID = record.OriginalOperatorID + ", " + record.Operator.MiddleName;
                }
                record.OriginalOperatorID = record.OriginalOperatorID + ")";
            }
            else
            {
                record.OperatorCertified = operatorMgr.IsCertified(record.Operator.Code, deviceDO);
            }
        }

        /// <summary>
        /// Moves coded annotations into record fields and removes them: SEQ sets RecordKey, CNT
        /// sets the device test count, STA sets Comment and DES sets Description. CTS is dropped
        /// unused. Other codes stay in the list, but a PRE input phase still copies its value into
        /// Comment.
        /// </summary>
        private void _ExtractExtendedTestData(TestRecordDO testRecord)
        {
            if (testRecord.TestAnnotations != null && testRecord.TestAnnotations.Count > 0)
            {
                // Walking backwards lets Remove drop the current item without shifting the ones
                // still to visit. Lower indexes are handled last, so the lowest-index annotation
                // that writes Comment wins: with STA at index 0 and PRE at index 2, index 0's
                // value is kept.
                for (int i = testRecord.TestAnnotations.Count - 1; i >= 0; i--)
                {
                    var annotation = testRecord.TestAnnotations.ToArray()[i];
                    bool needRemove = true;
                    if (annotation.InputPhase == "PRE")
                    {
                        testRecord.Comment = annotation.Value;
                    }
                    switch (annotation.Code)
                    {
                        case "CTS":
                            break;
                        case "SEQ":
                            testRecord.RecordKey = annotation.Value;
                            break;
                        case "CNT":
                            // A non-numeric value makes Convert.ToInt64 throw a FormatException,
                            // which leaves ProcessData before the record is saved.
                            testRecord.Device.DeviceTestCount = Convert.ToInt64(annotation.Value);
                            break;
                        case "STA":
                            testRecord.Comment = annotation.Value;
                            break;
                        case "DES":
                            testRecord.Description = annotation.Value;
                            break;
                        default:
                            needRemove = false;
                            break;
                    }

                    if (needRemove)
                    {
                        testRecord.TestAnnotations.Remove(annotation);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the record has exactly one annotation, whose Value is a serialized
        /// TestDataExtended container. For TypeName ExtendedTestDataV1, the inner payload sets the
        /// record key, device test count, pre-test comment and status, and the annotation list is
        /// replaced with one annotation per post-test comment. Any other TypeName leaves the record
        /// unchanged.
        /// </summary>
        private void _UnpackExtendedTestData(TestRecordDO testRecord)
        {
            if (testRecord.TestAnnotations != null && testRecord.TestAnnotations.Count == 1)
            {
                var annotation = testRecord.TestAnnotations.ToArray()[0];
                var extDataContainer = Serializer.SerializeFromString<TestDataExtended>(annotation.Value);
                switch (extDataContainer.TypeName)
                {
                    case "ExtendedTestDataV1":
                        var testDataExt = Serializer.SerializeFromString<ExtendedTestDataV1>(extDataContainer.UserData);
                        testRecord.RecordKey = testDataExt.SequenceNum;
                        testRecord.Device.DeviceTestCount = testDataExt.DeviceTestCount;
                        testRecord.Comment = testDataExt.CommentPreTest;
                        testRecord.Status = testDataExt.TestStatus;
                        testRecord.TestAnnotations.Clear(); // Protect against multiple calls to the function
                        foreach (var comment in testDataExt.CommentPostTest)
                        {
                            var testAnnotation = new TestAnnotationDO();
                            // An item with exactly three '^'-separated fields, such as 'A^B^C',
                            // fills Source, Description and Type. Anything else, such as 'A^B' or
                            // 'A^B^C^D', becomes the Description as a whole.
                            var splitline = comment.CommentItem.Split(NOTE_DELIMITER);
                            if (splitline.Count() == 3)
                            {
                                testAnnotation.Source = splitline[0];
                                testAnnotation.Description = splitline[1];
                                testAnnotation.Type = splitline[2];
                            }
                            else
                            {
                                testAnnotation.Description = comment.CommentItem;
                            }
                            testRecord.TestAnnotations.Add(testAnnotation);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Does the same unpacking as the TestRecordDO overload, except that the payload's test
        /// status goes to the QC record's ResultStatus, not to TestRecord.Status.
        /// </summary>
        private void _UnpackExtendedTestData(QCRecordDO qcRecord)
        {
            if (qcRecord.TestRecord.TestAnnotations != null && qcRecord.TestRecord.TestAnnotations.Count == 1)
            {
                var annotation = qcRecord.TestRecord.TestAnnotations.ToArray()[0];
                var extDataContainer = Serializer.SerializeFromString<TestDataExtended>(annotation.Value);
                switch (extDataContainer.TypeName)
                {
                    case "ExtendedTestDataV1":
                        var testDataExt = Serializer.SerializeFromString<ExtendedTestDataV1>(extDataContainer.UserData);
                        qcRecord.TestRecord.RecordKey = testDataExt.SequenceNum;
                        qcRecord.TestRecord.Device.DeviceTestCount = testDataExt.DeviceTestCount;
                        qcRecord.TestRecord.Comment = testDataExt.CommentPreTest;
                        qcRecord.ResultStatus = testDataExt.TestStatus;
                        qcRecord.TestRecord.TestAnnotations.Clear(); // Protect against multiple calls to the function
                        foreach (var comment in testDataExt.CommentPostTest)
                        {
                            var testAnnotation = new TestAnnotationDO();
                            var splitline = comment.CommentItem.Split(NOTE_DELIMITER);
                            if (splitline.Count() == 3)
                            {
                                testAnnotation.Source = splitline[0];
                                testAnnotation.Description = splitline[1];
                                testAnnotation.Type = splitline[2];
                            }
                            else
                            {
                                testAnnotation.Description = comment.CommentItem;
                            }
                            qcRecord.TestRecord.TestAnnotations.Add(testAnnotation);
                        }

                        break;
                }
            }
        }

    }
}

/*
 * Implements IDevice for POCT1-connected devices. It stamps incoming patient and QC test records
 * with operator validity, the sending device and that device's location, then hands them to record
 * managers obtained from CommonObjectFactory for storage. It also writes device operation logs to
 * the audit trail. Each call creates its own managers, so the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;
using Cytebex.POC.DM.AudiTrailMgmt;

namespace Cytebex.POC.DM.POCT1Device
{
    public class POCT1Device : IDevice
    {
        public DeviceDO CreateDO()
        {
            DeviceDO deviceDO = new DeviceDO();
            return deviceDO;
        }

        public string GetConnectivityType()
        {
            return "DM.POCT1DeviceConnectivity";
        }

        public void ProcessData(DeviceDO deviceDO, TestRecordDO record)
        {
            // CreateTime is the local time of processing, which replaces any value already on the
            // record.
            record.CreateTime = DateTime.Now;

            IOperatorMgr operatorManager = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);
          
            // The flag is the negation of the check, so true marks an unknown operator; the record
            // is still saved.
            record.InvalidOperator = !operatorManager.IsValidOperator(record.Operator);

            IPatientMgr patientManager = (IPatientMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientMgr);

            record.PatientIDVerified = patientManager.IsValidPatient(record.PatientID, record.Patient);

            record.Device = deviceDO;
            // A null deviceDO makes record.Device null, so this line throws a
            // NullReferenceException.
            record.Location = record.Device.Location;
            record.Cartridge = null;

            IPatientTestRecordMgr patientTestRecordMgr = (IPatientTestRecordMgr)CommonObjectFactory.CreateObject(ObjectNames.PatientTestRecordMgr);

            patientTestRecordMgr.Add(record);

            TraceLog.LogInfo("POCT1Device", "Patient Test Result saved to database");
            
        }

        public void ProcessQCData(DeviceDO deviceDO, QCRecordDO record)
        {
           
            IOperatorMgr operatorManager = (IOperatorMgr)CommonObjectFactory.CreateObject(ObjectNames.OperatorMgr);
            // QC records are handled through their nested TestRecord, which must not be null;
            // unlike ProcessData, there is no patient check and no CreateTime stamp.
            record.TestRecord.InvalidOperator = !operatorManager.IsValidOperator(record.TestRecord.Operator);

            record.TestRecord.Device = deviceDO;
            record.TestRecord.Location = record.TestRecord.Device.Location;
            record.TestRecord.Cartridge = null;

            IQCTestRecordMgr qcTestRecordMgr = (IQCTestRecordMgr)CommonObjectFactory.CreateObject(ObjectNames.QCTestRecordMgr);

            qcTestRecordMgr.Add(record);

            TraceLog.LogInfo("POCT1Device", "QC Test Result saved to database");
            
        }

      
        public void ProcessOperationLogs(DeviceDO deviceDO, List<OperationLogDO> operationLogs)
        {
            AuditTrailMgr auditTrailMgr = new AuditTrailMgr();
            foreach (OperationLogDO item in operationLogs)
            {
                // Every entry is saved with the same event name and the device ID as a string,
                // carrying the entry's Description; an empty list writes nothing.
                auditTrailMgr.SaveAuditTrail(AuditTrailFunctionType.DeviceOperation, AuditTrailEventName.DeviceCOM_Failed, false, string.Empty, deviceDO.ID.ToString(), GetType().ToString(), item.Description, "CON");

                TraceLog.LogInfo("POCT1Device", "Audit Trail saved to database");
            }
        }
    }
}

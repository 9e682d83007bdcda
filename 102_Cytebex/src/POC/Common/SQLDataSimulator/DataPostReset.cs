/*
 * Resets simulator data in the database through DataAccessor. Reset stamps every device alert with
 * one shared start time. SetNonAertPatientRecord2Sent marks patient test records that are not
 * failed as sent, unless an invalid-patient-id flag points at them, and then sets the records in
 * every repeat set back to ready. Each method creates its own DataAccessor, loads entities with
 * OverwriteChanges, marks each changed entity CHANGED and hands the collected list to SaveChanges.
 * In the second method the repeat pass runs after the first save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;
using System.Data.Objects;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class DataPostReset
    {
        /// <summary>
        /// SqlCmdEntities.DeviceAlert
        /// </summary>
        public static void Reset()
        {
            DataAccessor _da = new DataAccessor();

            // The time is read once before the loop, so every alert gets the same StartDate value.
            var now = System.DateTime.Now;
            var _deviceAlertDOQuery = _da.LoadQuery<DeviceAlertDO>(MergeOption.OverwriteChanges);
            List<BaseDO> doList = new List<BaseDO>();
            foreach (var da in _deviceAlertDOQuery)
            {
                da.SetState(DOState.CHANGED);
                da.StartDate = now;
                doList.Add(da);
            }

            _da.SaveChanges(doList);
        }

        /// <summary>
        /// Set transferstatus to 2 (sent) on its Patient Test Records (not PAT alerts and invalid patientid results).
        /// </summary>
        public static void  SetNonAertPatientRecord2Sent()
        {
 
            DataAccessor _da = new DataAccessor();

            var trfQueryresult = _da.LoadQuery<TestRecordFlagDO>(MergeOption.OverwriteChanges);

            // Only flags whose Flag name equals INVALID_PATIENTID are kept. Their TestRecordPKID
            // values form the list of records to exclude.
            var trfList = (from c in trfQueryresult where c.Flag.Name == FlagDef.INVALID_PATIENTID.ToString() select c).ToList();
            List<long> trfListIdKeyList = new List<long>();

            foreach (var trf in trfList)
            {
                trfListIdKeyList.Add(trf.TestRecordPKID);
            }

            var record = _da.LoadQuery<TestRecordDO>(MergeOption.OverwriteChanges);

            // Keeps records whose Failed value is false and whose test type name is PATIENT.
            var @query =
                (from TestRecordDO c in record 
                    where !(bool) c.Failed &&
                    c.TestType.Name == TestResultType.PATIENT.ToString()
                    select c).ToList();


            List<BaseDO> doList = new List<BaseDO>();

            foreach (BaseDO dataObject in @query)
            {
                var patientResult = dataObject as TestRecordDO;
                if (patientResult == null) continue;

                // A record whose ID appears among the flagged TestRecordPKID values is left
                // unchanged and only logged.
                if (!trfListIdKeyList.Contains(patientResult.ID))
                {
                    patientResult.TransferStatus = TransferStatusFlag.TRANSFER_SENT.ToString();
                    patientResult.SetState(DOState.CHANGED);
                    doList.Add(patientResult);
                }
                else
                {
                    Console.WriteLine("Skpping due to PAT or invalid patient id: " + patientResult.ID);
                }
            }
 
            _da.SaveChanges(doList);
            Console.WriteLine("Non Alert or invalid Testrecorded id Count: " + doList.Count);


            var repeatrecords = _da.LoadQuery<RepeatRecordSetDO>(MergeOption.OverwriteChanges);
            List<BaseDO> doRepeatList = new List<BaseDO>();

            // Each repeat set contributes both its original and its repeat record. A record that
            // belongs to several sets is added once per set.
            foreach (var record1 in repeatrecords)
            {
                doRepeatList.Add(record1.OriginalRecord);
                doRepeatList.Add(record1.RepeatRecord);
            }
            List<BaseDO> resetRepeat = new List<BaseDO>();

            foreach (BaseDO dataObject in doRepeatList)
            {
                // The as-cast skips any entry that is not a TestRecordDO, including null
                // references.
                var result = dataObject as TestRecordDO;
                if (result == null) continue;
                // This pass runs after the sent pass has been saved. A record marked sent above
                // ends up as ready if it belongs to any repeat set.
                result.TransferStatus = TransferStatusFlag.TRANSFER_READY.ToString();
                result.SetState(DOState.CHANGED);
                resetRepeat.Add(result);
            }
            Console.WriteLine("Set Repeate not sent record count: " + resetRepeat.Count);

            _da.SaveChanges(resetRepeat);
        }
    }


}

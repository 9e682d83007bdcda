/*
 * Generates randomized test records in bulk. The constructor loads devices, operators, the patient
 * and control test types, flags, patients and i-STAT QCC lookup rows once, through the shared
 * DataAccessor. CreateRecord then builds each record from random picks out of those arrays. It
 * fills patient fields for patient tests, sets a status code for i-STAT300 devices, resolves the
 * location IDs, picks a random time in 2012 and a cartridge type, and saves the whole batch with
 * one SaveChanges call.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Data.Objects;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.DM.LocationManagement;
using Cytebex.POC.DM.Framework;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    public class QualityCheckRecordSource
    {
        private DataAccessor _DataAccessor;
        /// <summary>
        /// One Random instance is kept for the object's lifetime, so successive Next calls continue
        /// a single sequence.
        /// </summary>
        private Random _Random = new Random();

        private DeviceDO[] devices;
        private OperatorDO[] operators;
        private TestTypeDO[] testTypes;
        
        private FlagDO[] flags;
        private PatientDO[] patients;

        /// <summary>
        /// Holds only the QCC lookup rows whose device model name contains the i-STAT friendly
        /// name; these are the status codes CreateRecord picks from.
        /// </summary>
        private QCCLookupDO[] iSTATQCCCodes;

        public QualityCheckRecordSource()
        {
            _Init();
        }

        /// <summary>
        /// Each record's device, operator and test type are drawn from the arrays loaded in _Init,
        /// so those arrays must have entries; a count of 0 saves an empty list.
        /// </summary>
        public void CreateRecord(int count)
        {
            List<BaseDO> addOrUpdatelst = new List<BaseDO>();
            for (int i = 0; i < count; i++)
            {
                DeviceDO device = devices[_Random.Next(0, devices.Length - 1)];
                OperatorDO op = operators[_Random.Next(0, operators.Length - 1)];
                TestTypeDO tt = testTypes[_Random.Next(0, testTypes.Length)];

                TestRecordDO tr = new TestRecordDO
                {
                    Operator = op,
                    Device = device,
                    TestType = tt
                };
                tr.DeviceModelPKID = device.DeviceModel.ID;

                // A full name includes the middle name only when one is present: first "Ann",
                // middle "B", last "Cole" gives "Ann B Cole", and with no middle name it gives
                // "Ann Cole".
                if (tr.TestType.Name.Equals("PATIENT"))
                {
                    tr.Patient = patients[_Random.Next(0, patients.Length - 1)];
                    PatientDO patient = tr.Patient;
                    string name = "";
                    if (!string.IsNullOrEmpty(tr.Patient.MiddleName))
                    {
                        name = patient.FirstName + " " + patient.MiddleName + " " + patient.LastName;
                    }
                    else
                    {
                        name = patient.FirstName + " " + patient.LastName;
                    }

                    tr.PatientFullName = name;
                    tr.PatientID = patient.MedicalRecordID;
                    tr.OriginalPatientID = patient.MedicalRecordID;
                }



                tr.Failed = true;

                tr.Location = device.Location;

                // This check needs an exact model name match, and picking a code requires
                // iSTATQCCCodes to hold at least one row.
                if (tr.Device.DeviceModel.Name.Equals("i-STAT300"))
                {
                    // The full range is used, so any loaded QCC code can be picked.
                    int r = _Random.Next(0, iSTATQCCCodes.Length);
                    tr.Status = iSTATQCCCodes[r].QCCCode;
                }

                // The location comes from the device, so the device must have a location for
                // GetLocationIDSet to resolve its department and facility IDs.
                LocationIDSet ids = LocationMgr.GetLocationIDSet(tr.Location.ID);
                tr.DeptPKID = ids.DeptPKID;
                tr.FacilityPKID = ids.FacilityuPKID;
                tr.SetState(DOState.Created);

                DateTime date = new DateTime(2012, _Random.Next(TestConstants.MONTH_LOW, TestConstants.MONTH_HIGH),
                                             _Random.Next(TestConstants.DAY_LOW, TestConstants.DAY_HIGH));
                // Next excludes its upper bound, so the hour is 1 to 11 and the minute is 1 to 59;
                // for example, hour 5 and min 30 set the time to 05:30 on the day drawn above.
                int hour = _Random.Next(1, 12);
                int min = _Random.Next(1, 60);
                date = date.AddHours(hour);
                date = date.AddMinutes(min);



                tr.MeasureEndTime = date;

                tr.CartridgeType = _GetCartridgeType(device.DeviceModel);

                addOrUpdatelst.Add(tr);
            }

            // All records go to the database in a single SaveChanges call after the loop.
            _DataAccessor.SaveChanges(addOrUpdatelst);



        }


        private CartridgeTypeDO _GetCartridgeType(DeviceModelDO dModel)
        {
            var cartridgeTypes = dModel.cartridgeTypes;

            if (cartridgeTypes == null)
                return null;

            // The exclusive upper bound covers every type; an empty collection gives Next(0, 0),
            // which returns 0, so the loop finds nothing and null is returned.
            int rnd = _Random.Next(0, cartridgeTypes.Count());
            int inx = 0;
            // cartridgeTypes is walked with a counter and the element at position rnd is returned,
            // so rnd 2 returns the third type.
            foreach (CartridgeTypeDO ct in cartridgeTypes)
            {
                if (rnd == inx)
                {
                    return ct;
                }

                inx++;
            }

            return null;
        }


        /// <summary>
        /// _DataAccessor is set first because every later load goes through it; all the arrays are
        /// snapshots taken at construction time.
        /// </summary>
        private void _Init()
        {
            _DataAccessor = DataAccessor.GetInstance();

            devices = _DataAccessor.LoadQuery<DeviceDO>(MergeOption.OverwriteChanges).ToArray();
            operators = _DataAccessor.LoadQuery<OperatorDO>(MergeOption.OverwriteChanges).ToArray();

          var testTypes1 = _DataAccessor.LoadQuery<TestTypeDO>(MergeOption.OverwriteChanges);
          List<TestTypeDO> testTypes1lst = new List<TestTypeDO>();
          foreach (var testType in testTypes1)
          {
              // Only patient and control test types are kept, so CreateRecord never produces a
              // record of any other test type.
              if (testType.Name.Equals(TestRecordTypeDO.PATIENT) || testType.Name.Equals(TestRecordTypeDO.CONTROL))
              {
                  testTypes1lst.Add(testType);
              }
          }
              testTypes = testTypes1lst.ToArray();


          flags = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges).Where(c => c.FlagType.Name == TestConstants.FLAGDO_FLAGTYPE_SYSTEM).ToArray();
          patients = _DataAccessor.LoadQuery<PatientDO>(MergeOption.OverwriteChanges).ToArray();
         

          iSTATQCCCodes =
                _DataAccessor.LoadQuery<QCCLookupDO>(MergeOption.OverwriteChanges).Where(
                    c => c.DeviceModel.Name.Contains(TestConstants.iSTAT300_FRIENDLY_DEVICE_NAME)).
                    ToArray();
        
        }

    }
}

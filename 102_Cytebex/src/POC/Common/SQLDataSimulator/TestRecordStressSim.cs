/*
 * Stress-loads test records by repeatedly cloning an existing one. Init loads the first record
 * that has a patient, an operator and a device, clones it, and then clones each new clone for as
 * long as the returned clone is non-null. Every clone is saved through one lazily created, shared
 * DataAccessor. Each clone also bumps a static counter, and that counter, with the host name, tags
 * the clone's patient name.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class TestRecordStressSim
    {
        /// <summary>
        /// Shared across threads and instances; only Interlocked.Increment changes it, and Init
        /// starts from the first stored record only while it is still zero.
        /// </summary>
        private static int patientCount = 0 ;

        /// <summary>
        /// volatile lets the double-checked creation in GetDataAccessor hand other threads a fully
        /// constructed instance.
        /// </summary>
        static volatile DataAccessor _dataAccessor = null ;
        static object _lockDataAccessor = new object ( ) ;
        private static string _hostName = Dns.GetHostName ( ) ;

        public int Count
        {
            // An instance property that reports the static counter, so every instance sees the
            // same total.
            get { return patientCount ; }
        }

        private static DataAccessor GetDataAccessor ( )
        {
            // Double-checked locking: the outer check skips the lock once the accessor exists, and
            // the inner check stops two threads that both saw null from each creating one.
            if ( _dataAccessor == null )
            {
                lock ( _lockDataAccessor )
                {
                    if ( _dataAccessor == null )
                    {
                        _dataAccessor = new DataAccessor ( ) ;
                    }
                }
            }
            return _dataAccessor ;
        }

        public static void Init ( )
        {
            TestRecordDO _tr1 = null ;
            if ( patientCount == 0 )
            {
                TestRecordDO _trMgr = _GetFirstTestRecord ( ) ;
                _tr1 = CloneTestRecord ( _trMgr ) ;
            }
            // CloneTestRecord returns the record it has just saved, so each pass clones the
            // previous clone, and the loop ends only when a clone comes back null.
            while ( _tr1 != null )
            {
                _tr1 = CloneTestRecord ( _tr1 ) ;
                Console.WriteLine (
                    "Cloned TestRecord : ID = {0}, Name = {1} " , _tr1.ID.ToString ( ) , _tr1.PatientFullName ) ;
            }
        }

        private static TestRecordDO _GetFirstTestRecord ( )
        {
            DataAccessor _da = GetDataAccessor ( ) ;
            // First throws InvalidOperationException when no stored record has all three of
            // patient, operator and device set.
            TestRecordDO _tr = _da.LoadQuery<TestRecordDO> ( System.Data.Objects.MergeOption.OverwriteChanges )
                                .Where (
                                    c => c.Patient != null && c.Operator != null && c.Device != null ).First ( ) ;

            if ( _tr == null )
            {
                return null ;
            }

            return _tr ;
        }

        private static TestRecordDO CloneTestRecord ( TestRecordDO testRecordToBeCloned )
        {
            DataAccessor _da = GetDataAccessor ( ) ;

            // The location, patient, test type, device, operator and order references are copied
            // from the source, the ID is not set, and CreateTime is the current local time.
            TestRecordDO newTestRecord = new TestRecordDO ( )
                                             {
                                                 Location = testRecordToBeCloned.Location ,
                                                 Patient = testRecordToBeCloned.Patient ,
                                                 TestType = testRecordToBeCloned.TestType ,
                                                 Device = testRecordToBeCloned.Device ,
                                                 Description = testRecordToBeCloned.Description ,
                                                 Operator = testRecordToBeCloned.Operator ,
                                                 OriginalOperatorID = testRecordToBeCloned.OriginalOperatorID ,
                                                 Order = testRecordToBeCloned.Order ,
                                                 CreateTime =
                                                     ( DateTimeOffset? )( DateTime.Now )
                                             } ;

            // For a patient with first name A and last name B on host H with the counter at 5,
            // this gives "A.B-H_5"; the counter is read here, before the increment below.
            newTestRecord.PatientFullName = testRecordToBeCloned.Patient.FirstName +
                                            "." + testRecordToBeCloned.Patient.LastName +
                                            "-" + _hostName + "_" + patientCount ;

            // change the state to new. so changes will be written to DB
            newTestRecord.SetState ( DOState.New , true ) ;
            _da.SaveChanges ( newTestRecord ) ;

            // The counter is incremented only after SaveChanges returns, so if the save throws,
            // the counter and the next name suffix stay unchanged.
            Interlocked.Increment ( ref patientCount ) ;

            return newTestRecord ;
        }
    }
}

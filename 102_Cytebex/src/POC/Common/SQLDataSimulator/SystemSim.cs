/*
 * Entry points that fill the database with simulated data by handing the work to simulator
 * classes. Run, RunMultiThread and RunUsingADONetLogic call Prepare first, which tops up
 * locations, devices, patients and operators when their current counts fall below configured
 * constants. They then generate test records in one thread, over six threads or through ADO.NET.
 * The long RunUsingDemoCust overload builds a full demo data set itself, in a fixed order: it
 * seeds the randomizer, then creates devices, locations, operators, physicians, ADT patients, and
 * finally passing and failing test records.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class SystemSim
    {
        public enum RunMode
        {
            StartUp ,
            Expand
        }

        /// <summary>
        /// Prepare runs first so the reference data it tops up is in place before RunCommon creates
        /// count test records.
        /// </summary>
        public static void Run ( int count )
        {
            Prepare ( ) ;
            RunCommon ( count ) ;
        }

        /// <summary>
        /// Parses test record DTOs from a flat file and hands the whole list to a QC record source
        /// built over a new DataAccessor with its flag set to true.
        /// </summary>
        public static void GenQCRecordFromFlatFile ( )
        {
            List<TestRecordSimDTO> _dtoList = TestRecordFlatFileParser.ConstructTestRecordList ( ) ;
            DataAccessor _da = new DataAccessor ( ) ;
            TSRecordQCSource _source = new TSRecordQCSource ( _da , true ) ;
            _source.CreateRecordsByFileSource ( _dtoList ) ;
        }

        /// <summary>
        /// Creates and returns a single record through the RecordSim overload that takes a bool,
        /// not the int overload that RunCommon uses for a batch.
        /// </summary>
        public static TestRecordDO GenOneBulldogRecord ( )
        {
            RecordSim _rsim = new RecordSim ( ) ;
            Console.WriteLine ( "Creating BD patient record.." ) ;
            TestRecordDO _myTestRecord = _rsim.CreateRecord ( true ) ;
            return _myTestRecord ;
        }

        /// <summary>
        /// Start launches its threads and returns without joining them, so this method returns
        /// while records are still being created; the threads are foreground threads, so the
        /// process keeps running until they finish.
        /// </summary>
        public static void RunMultiThread ( int count )
        {
            Prepare ( ) ;
            SpeedSimMgr _sm = new SpeedSimMgr ( count ) ;

            _sm.Start ( ) ;
        }

        /// <summary>
        /// Uses the same preparation as Run, but ADORecordSimulator creates the records on the
        /// calling thread.
        /// </summary>
        public static void RunUsingADONetLogic ( int count )
        {
            Prepare ( ) ;
            ADORecordSimulator _sm = new ADORecordSimulator ( ) ;
            _sm.CreateRecords (count) ;
        }

        /// <summary>
        /// Builds demo data from explicit counts and date ranges without calling Prepare. Each
        /// person count is split by sex, and the female share takes any odd one: a patientADTCount
        /// of 7 gives 3 male and 4 female.
        /// </summary>
        public static void RunUsingDemoCust ( int testRecordCount , int testRecordFailedCount , int patientADTCount ,
                                              int operatorCount , int physicianCount ,
                                              int iStatDeviceCount , int bdDeviceCount , int locationCount ,

            DateTime dtBirthDateStartRange , DateTime dtBirthDateEndRange ,
            DateTime dtADTAdmissionDateStartRange , DateTime dtADTAdmissionDateEndRange ,
            DateTime dtADTDischargeDateStartRange , DateTime dtADTDischargeDateEndRange ,
            DateTime dtTestRecordStartDateRange , DateTime dtTestRecordEndDateRange
            )
        {
            // assume we don't want the total count of patients loaded less than count1 + count2, count itself might not be an even number.
            int _maleADTPatientCnt = patientADTCount / 2 ;
            int _femaleADTPatientCnt = patientADTCount / 2 + patientADTCount % 2 ; // if patientADTCount is an odd number, then there is a '1' difference
            int _maleOperatorCnt = operatorCount / 2 ;
            int _femaleOperatorCnt = operatorCount / 2 + operatorCount % 2 ; // if operatorCount is an odd number, then there is a '1' difference
            int _malePhysicianCnt = physicianCount / 2 ;
            int _femalePhysicianCnt = physicianCount / 2 + physicianCount % 2 ; // if physicianCount is an odd number, then there is a '1' difference

            // These are per-sex totals over all three person kinds. ADT patient, operator and
            // physician counts of 7, 5 and 3 give 3+2+1 = 6 male and 4+3+2 = 9 female.
            int _patientCount = _maleADTPatientCnt + _maleOperatorCnt + _malePhysicianCnt ;
            int _femalePatientCount = _femaleADTPatientCnt + _femaleOperatorCnt + _femalePhysicianCnt ;

            // This runs before any create step, so the randomizer gets both per-sex totals first;
            // the female total is passed as the first argument and the male total as the second.
            Randomizer.Instance.InitSeed ( _femalePatientCount , _patientCount ) ; // _patientCount is the base

            LocationSim _locSim = new LocationSim ( ) ;

            // Unlike Prepare, this creates devices before locations, and it creates both at the
            // requested counts with no check of current counts.
            DeviceSim.CreateDevice ( iStatDeviceCount , bdDeviceCount ) ;

            _locSim.Create ( locationCount ) ;

            // Each iteration builds its own task with Count set to 1, so n operators mean n
            // separate Run calls; every operator task gets the same "USER" argument.
            for ( int i = 0 ; i < _maleOperatorCnt ; i++ )
            {
                CreateNewOperator _task = new CreateNewOperator ( CreateNewOperator.OperatorSex.M , "USER" )
                    {
                        Count = 1
                    } ;
                _task.Run ( ) ;
            }
            for ( int i = 0 ; i < _femaleOperatorCnt ; i++ )
            {
                CreateNewOperator _task = new CreateNewOperator ( CreateNewOperator.OperatorSex.F , "USER" )
                    {
                        Count = 1
                    } ;
                _task.Run ( ) ;
            }

            // Physicians follow operators, males first and then females, with one task per person.
            for ( int i = 0 ; i < _malePhysicianCnt ; i++ )
            {
                CreateNewPhysician _task = new CreateNewPhysician ( CreateNewPhysician.PhysicianSex.M )
                    {
                        Count = 1
                    } ;
                _task.Run ( ) ;
            }
            for ( int i = 0 ; i < _femalePhysicianCnt ; i++ )
            {
                CreateNewPhysician _task = new CreateNewPhysician ( CreateNewPhysician.PhysicianSex.F )
                    {
                        Count = 1
                    } ;
                _task.Run ( ) ;
            }

            // first for all male patient
            for ( int i = 0 ; i < _maleADTPatientCnt ; i++ )
            {
                // Every ADT patient task gets the same birth, admission and discharge date ranges;
                // the only difference between the two loops is the sex.
                CreateNewADTPatient _task = new CreateNewADTPatient ( CreateNewADTPatient.ADTPatientSex.M ,
                                                                      dtBirthDateStartRange ,
                                                                      dtBirthDateEndRange ,
                                                                      dtADTAdmissionDateStartRange ,
                                                                      dtADTAdmissionDateEndRange ,
                                                                      dtADTDischargeDateStartRange ,
                                                                      dtADTDischargeDateEndRange )
                    {
                        Count = 1
                    } ;
                _task.Run ( ) ;
            }

            for ( int i = 0 ; i < _femaleADTPatientCnt ; i++ )
            {
                CreateNewADTPatient _task = new CreateNewADTPatient ( CreateNewADTPatient.ADTPatientSex.F ,
                                                                      dtBirthDateStartRange ,
                                                                      dtBirthDateEndRange ,
                                                                      dtADTAdmissionDateStartRange ,
                                                                      dtADTAdmissionDateEndRange ,
                                                                      dtADTDischargeDateStartRange ,
                                                                      dtADTDischargeDateEndRange )
                    {
                        Count = 1
                    } ;
                _task.Run ( ) ;
            }

            // Maps three device model names to the one test requested for each; every test record
            // task below shares this same map instance.
            Dictionary<string , List<string>> _reqTestMap = new Dictionary<string , List<string>>
                                                                {
                                                                    {
                                                                        "IVIS-Hem" , new List<string>
                                                                                         {
                                                                                             "CBC"
                                                                                         }
                                                                        },
                                                                    {
                                                                        "i-STAT300" , new List<string>
                                                                                          {
                                                                                              "CHEM8+"
                                                                                          }
                                                                        },
                                                                    {
                                                                        "i-STAT400" , new List<string>
                                                                                          {
                                                                                              "cTnl"
                                                                                          }
                                                                        }
                                                                } ;

            // The third constructor argument is false here and true in the next loop, which
            // separates the testRecordCount normal records from the testRecordFailedCount failed
            // ones; both loops pass true as the fourth argument.
            for ( int i = 0 ; i < testRecordCount ; i++ )
            {
                CreateSingleTestRecord _task = new CreateSingleTestRecord ( dtTestRecordStartDateRange ,
                                                                            dtTestRecordEndDateRange , false , true ,
                                                                            _reqTestMap )
                    {
                        Count = 1
                    } ;

                _task.Run ( ) ;
            }

            for ( int i = 0 ; i < testRecordFailedCount ; i++ )
            {
                CreateSingleTestRecord _task = new CreateSingleTestRecord ( dtTestRecordStartDateRange ,
                                                                            dtTestRecordEndDateRange , true , true ,
                                                                            _reqTestMap )
                    {
                        Count = 1
                    } ;

                _task.Run ( ) ;
            }
        }


        /// <summary>
        /// Creates recordCount records without the Prepare step that Run performs.
        /// </summary>
        public static void RunUsingDemoCust ( int recordCount )
        {
            RunCommon ( recordCount ) ;
        }

        public static void RunUsingDemoCustNoFlag ( int recordCount )
        {
            RunCommonNoFlag ( recordCount ) ;
        }

        /// <summary>
        /// This QC path uses QualityCheckRecordSource directly, while CreateQualityCheckRecord4QC
        /// goes through QCQCCSim.
        /// </summary>
        public static void CreateQualityCheckRecord4PatientTest ( int count )
        {
            QualityCheckRecordSource _source = new QualityCheckRecordSource ( ) ;
            _source.CreateRecord ( count ) ;
        }

        public static void CreateQualityCheckRecord4QC ( int count )
        {
            DataAccessor _da = new DataAccessor ( ) ;
            QCQCCSim _sim = new QCQCCSim ( ) ;
            _sim.CreateRecords ( count ) ;
        }

        /// <summary>
        /// The progress message is printed only after CreateRecord has returned.
        /// </summary>
        protected static void RunCommon ( int count )
        {
            RecordSim _rsim = new RecordSim ( ) ;
            _rsim.CreateRecord ( count ) ;

            Console.WriteLine ( "starting creating Test Records.." ) ;
        }

        protected static void RunCommonNoFlag ( int count )
        {
            RecordSim _rsim = new RecordSim ( ) ;
            Console.WriteLine ( "starting creating Test Records.." ) ;
        }


        /// <summary>
        /// Each of the four kinds is created only when its static CurrentCount is below its
        /// SimConstant target, and the full target count is then passed in. A kind already at or
        /// above its target is left alone. The order is locations, devices, patients, operators,
        /// and the device check compares against the sum of the BD and i-STAT targets.
        /// </summary>
        public static void Prepare ( )
        {
            LocationSim _locSim = new LocationSim ( ) ;

            if ( LocationSim.CurrentCount < SimConstant.LOC_LOCATION_COUNT )
            {
                Console.WriteLine ( "Creating location ...." ) ;
                _locSim.Create ( SimConstant.LOC_LOCATION_COUNT ) ;
                Console.WriteLine ( "done with locations" ) ;
            }

            if ( DeviceSim.CurrentCount <
                 ( SimConstant.DEVICE_BD_COUNT + SimConstant.DEVICE_ISTAT_COUNT ) )
            {
                Console.WriteLine ( "Starting Create devices..." ) ;
                DeviceSim.CreateDevice ( SimConstant.DEVICE_ISTAT_COUNT , SimConstant.DEVICE_BD_COUNT ) ;
                Console.WriteLine ( "Done with Device prep" ) ;
            }

            if ( PatientSim.CurrentCount < SimConstant.PATIENT_COUNT )
            {
                Console.WriteLine ( "starting prep patients.." ) ;
                PatientSim.CreatePatient ( SimConstant.PATIENT_COUNT ) ;
            }

            if ( OperatorSim.CurrentCount < SimConstant.OPERATOR_COUNT )
            {
                Console.WriteLine ( "Starting prep Operator" ) ;
                // Operators are created for the BullDog device model, with a null third argument.
                OperatorSim.CreateOperator ( OperatorSim.DeviceModel.BullDog ,
                                             SimConstant.OPERATOR_COUNT ,
                                             null ) ;
            }
        }

        protected static void Verify ( )
        {
        }
    }
}

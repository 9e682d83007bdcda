/*
 * Generates simulated patients and ADT records in the database through DataAccessor and
 * PatientMgr. A generation run picks random names, genders and birth dates from fixed lists and a
 * location from a department list. It numbers each record from a counter seeded by the highest
 * existing ADT ID and hands the record to PatientMgr.UpdatePatientADTInfo. A final pass then
 * rewrites CreateTime and UpdateTime on every ADT row in the table. Two further methods reshape
 * existing rows: one restamps create and update times, the other moves admission dates into the
 * future.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cytebex.POC.Framework;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using System.Data.Objects;
using Cytebex.POC.DM.PatientManagement;
namespace Cytebex.POC.Common.SQLDataSimulator
{
    public class PatientSim
    {
        static Random random = new Random();
        /// <summary>
        /// Shared by both generation loops for every random index, so picks continue one sequence
        /// across calls within the process.
        /// </summary>
        static Random _Rand = new Random();

        /// <summary>
        /// Next record number; each generation run resets it to the highest PatientADTDO ID before
        /// its loop.
        /// </summary>
        private static int _Count = 1;
        /// <summary>
        /// Set by _Init once _locationContentList is filled, so later runs skip the location query
        /// and do not add the same locations again.
        /// </summary>
        private static bool _INITED = false;

        /// <summary>
        /// Birth dates drawn at random per ADT; the null entry yields a record with no BirthDate.
        /// </summary>
        static List<DateTime?> _DOBList = new List<DateTime?>() 
        {
            new DateTime(1976,1,1), new DateTime(1976,1,2), new DateTime(1956,1,1), new DateTime(1976,6,1), null, new DateTime(1985,1,1), new DateTime(1982,1,1), new DateTime(1986,1,1), new DateTime(1980,1,1), new DateTime(1983,1,1)  
        };

        static List<LocationContent> _locationContentList = new List<LocationContent>();

        /// <summary>
        /// Mixes one-letter codes, full words, case variants, an unlisted value and an empty
        /// string; each ADT takes one at random as Gender.
        /// </summary>
        static List<string> _GenderSetInput = new List<string>()
        { "F", "M", "U", "Female", "Male", "Other", "O", "f", "m", "fem", "o", "xyz", ""};

        /// <summary>
        /// Empty entries here produce an empty FirstName, because the generator appends the record
        /// number only to non-empty first names.
        /// </summary>
        static List<string> _fNameList = new List<string>()
        {"John","John1","John2","John3","John4","John5","","John7","John8","John","John9"}; 

        static List<string> _lnameList = new List<string>()
        {"smith","smith1","smith2","smith3","smith4","","smith6","smith7","smith7","smith8"}; 

       static List<string> _mnameList = new List<string>()
        {"K","J","Lary","Jen","Peter","","N","O","A","B"};

        /// <summary>
        /// For each of count iterations, saves one patient from PatientDataSource and then one ADT
        /// built from that patient, both through the shared accessor instance.
        /// </summary>
        public static void CreatePatient(int count)
        {
            var dataAccessor = DataAccessor.GetInstance();

            for (int i = 0; i < count; i++)
            {
                var p = PatientSim.CreatePatient(dataAccessor);
                PatientSim.SaveADT(PatientADTSource.CreateADT(p), dataAccessor);
            }
        }

        /// <summary>
        /// Loads PatientDO rows using a blank PatientDO and returns how many came back, so each
        /// read queries the database again.
        /// </summary>
        public static int CurrentCount
        {
            get
            {
                var dataAccessor = DataAccessor.GetInstance();
                List<PatientDO> list = dataAccessor.Load(new PatientDO());
                return list.Count;
            }
        }
                
        /// <summary>
        /// The ADT is marked NEW before SaveChanges, the same state CreatePatient sets on new
        /// patients.
        /// </summary>
        protected static void SaveADT(PatientADTDO adt, DataAccessor da)
        {
            adt.SetState(DOState.NEW, true);
            da.SaveChanges(adt);
        }

        public static PatientDO CreatePatient(DataAccessor da)
        {
            PatientDO p = PatientDataSource.GetPatient();

            p.SetState(DOState.NEW, true);
            da.SaveChanges(p);
            return p;
        }       

        /// <summary>
        /// Uses locations named departmentName, or else every location whose type is named "Dept",
        /// and generates count ADTs spread randomly over them.
        /// </summary>
        public static void CreateADT4ByFacility(int count, string departmentName)
        {
            var da = new DataAccessor();
            var query = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == departmentName);
            var first = query.FirstOrDefault();
            if(first == null)
            {
                // Fallback when no location has the given name; the check below decides whether
                // this query found anything either.
                query = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Dept");
            }
            first = query.FirstOrDefault();

            if(first == null)
            {
                Console.WriteLine("There is no dept level location available in the system. Check your location set up. Expected: at least one dept level lcoation");
                Console.WriteLine("exit");
                return;
            }
            

            // Each entry pairs a department name with its parent location's name as the facility.
            List<LocationContent> locationCountList = new List<LocationContent>();
            foreach (var item in query)
            {
                locationCountList.Add(new LocationContent() { Dept = item.Name, Facility = item.LocationParent.Name });
            }
            // Disposed only after the loop, because the loop runs the query and reads
            // LocationParent through this accessor.
            da.Dispose();

            _CreateADTAsHISSource(count, locationCountList);
        }
                
        /// <summary>
        /// Same location lookup as CreateADT4ByFacility, but the final pass stamps every ADT row
        /// with the time of this call instead of its own admission date.
        /// </summary>
        public static void CreateADT4ByFacility_CurrentCreateUpdateTime(int count, string departmentName)
        {
            var da = new DataAccessor();
            
            var query = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.Name == departmentName);
            var first = query.FirstOrDefault();
            if (first == null)
            {
                query = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.Name == "Dept");
            }
            first = query.FirstOrDefault();

            if (first == null)
            {
                Console.WriteLine("There is no dept level location available in the system. Check your location set up. Expected: at least one dept level lcoation");
                Console.WriteLine("exit");
                return;
            }

            List<LocationContent> locationCountList = new List<LocationContent>();
            foreach (var item in query)
            {
                locationCountList.Add(new LocationContent() { Dept = item.Name, Facility = item.LocationParent.Name });
            }
            da.Dispose();

            _CreateADTAsHISSource_CustomizedCreateUpdateTime(count, locationCountList, DateTimeOffset.Now, DateTimeOffset.Now);
        }

        /// <summary>
        /// Passes the static list even though it may still be empty; _Init fills that same list
        /// object before the loop indexes it.
        /// </summary>
        public static void CreateADTAsHISSource(int count)
        {
            _CreateADTAsHISSource(count, _locationContentList);
        }


        /// <summary>
        /// locList must hold at least one entry once _Init has run, or locList[LocRindex] throws on
        /// its first pick.
        /// </summary>
        private static void _CreateADTAsHISSource(int adtCount, List<LocationContent> locList)
        {
            System.Diagnostics.Stopwatch stopwatch = Stopwatch.StartNew();
            _Init();
            List<BaseDO> list = new List<BaseDO>();
            PatientMgr patientMgr = new PatientMgr();
            Random random = new Random();

            DateTime anchorTime = DateTime.Now;
            anchorTime = anchorTime.AddDays(-15);
       
            int AdtTimeCount = 1;

            using (DataAccessor da = new DataAccessor())
            {
                // DefaultIfEmpty turns an empty table into one null element, which the selector
                // maps to 0, so numbering starts at 0 on an empty table.
                _Count = (int)da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).DefaultIfEmpty().Max(c => c == null ? 0 : c.ID);
            }
   

            for (int i = 0; i < adtCount; i++)
            {   

                //  Random 

                int fNameRindex = _Rand.Next(_fNameList.Count);
                int lnameRindex = _Rand.Next(_lnameList.Count);
                int mnameRindex = _Rand.Next(_mnameList.Count);
                int GenderRindex = _Rand.Next(_GenderSetInput.Count);
                int DOBRindex = _Rand.Next(_DOBList.Count);

                // Next(n) returns 0 to n-1, so every index stays within its list.
                int LocRindex = _Rand.Next(locList.Count);
                LocationContent locContent = locList[LocRindex];

                DateTime admitTime = DateTime.Now;
                // Each record is admitted a little later than the one before: the first gets the
                // current time plus 1 second, the second a freshly read current time plus 2
                // seconds.
                admitTime = admitTime.AddSeconds(AdtTimeCount++);

                // Post-increment, so the first record takes the current maximum ID: with a maximum
                // of 40 it gets "PID40" and "smith40", and the next record gets 41. An empty last
                // name becomes just "40".
                int count = _Count++;
                PatientADTDO adt = new PatientADTDO()
                {
                    FirstName = !string.IsNullOrEmpty(_fNameList[fNameRindex]) ? _fNameList[fNameRindex] + count : "",
                    LastName = _lnameList[lnameRindex] + count,
                    MiddleName = _mnameList[mnameRindex],
                    BirthDate = _DOBList[DOBRindex],
                    Gender = _GenderSetInput[GenderRindex],
                    DeptLocationName = locContent.Dept,
                    FacilityLocationName = locContent.Facility,
                    PatientID = "PID" + count.ToString(),

                    AdmissionDate = admitTime,
                    CreateTime = admitTime,
                };

                string errMsg = string.Empty;
                patientMgr.UpdatePatientADTInfo(adt, ref errMsg); 

                // Progress is printed at 2000, 3000 and so on, not at 1000; integer division
                // truncates the seconds.
                if (i > 1000 && (i % 1000 == 0))
                    Console.WriteLine("time elapse in creating {0}: {1} sec", i, stopwatch.ElapsedMilliseconds / 1000);
            }

            using (DataAccessor da = new DataAccessor())
            {
                // Loads every PatientADTDO row, not only the ones created above, so existing rows
                // are restamped too.
                var lst = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges);
                List<BaseDO> saveList = new List<BaseDO>();
                foreach (PatientADTDO adt in lst)
                {
                    // CreateTime and UpdateTime are set to each row's own AdmissionDate, replacing
                    // whatever values PatientMgr stored.
                    adt.CreateTime = adt.AdmissionDate;
                    adt.UpdateTime = adt.AdmissionDate;
                    adt.SetState(DOState.MODIFIED, true);
                    saveList.Add(adt);
                }

                da.SaveChanges(saveList);

                Console.WriteLine("time elapse in creating {0}: {1} sec", adtCount, stopwatch.ElapsedMilliseconds / 1000);
            }            
        }
        
        /// <summary>
        /// Refresh total cnt ADT createTime and UpdateTime
        /// </summary>
        /// <param name="cnt"></param>
        public static void RefreshADTOnUpdateTime(int cnt)
        {
            var da = new DataAccessor();
            var totalCnt = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Count();

            List<PatientADTDO> lst = null;

            // Takes at most cnt rows and never more than the table holds: with 5 rows and cnt 20,
            // pickUp is 5.
            int pickUp = cnt;
            if (totalCnt <= cnt)
            {
                pickUp = totalCnt;
            }

            // The earliest admissions come first, so repeated calls keep picking the same oldest
            // rows.
            lst = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).OrderBy(c => c.AdmissionDate).Take(pickUp).ToList();

            List<BaseDO> listSave = new List<BaseDO>();
            int range = 12 * 60 * 1000;

            Random random = new Random();

            DateTime anchorTime = DateTime.Now; 
            anchorTime = anchorTime.AddDays(-1);
            
            foreach (var item in lst)
            {
                DateTime pt = anchorTime;
                int r = random.Next(1, range);
                pt = pt.AddSeconds(r);
                // Every selected row gets the same CreateTime and UpdateTime: the current time
                // minus one day.
                item.CreateTime = anchorTime;
                item.UpdateTime = anchorTime;
                item.SetState(DOState.MODIFIED, true);
                listSave.Add(item);
            }
            
            da.SaveChanges(listSave);
            da.Dispose();           
        }

        /// <summary>
        /// Same loop as _CreateADTAsHISSource; only the final pass differs, writing the given
        /// createTime and updateTime onto every ADT row.
        /// </summary>
        private static void _CreateADTAsHISSource_CustomizedCreateUpdateTime(int adtCount, List<LocationContent> locList, DateTimeOffset createTime, DateTimeOffset updateTime)
        {
            System.Diagnostics.Stopwatch stopwatch = Stopwatch.StartNew();
            _Init();
            List<BaseDO> list = new List<BaseDO>();
            PatientMgr patientMgr = new PatientMgr();
                         
            int AdtTimeCount = 1;
            
            using (DataAccessor da = new DataAccessor())
            {
                _Count = (int)da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).DefaultIfEmpty().Max(c => c == null ? 0 : c.ID);
            }


            for (int i = 0; i < adtCount; i++)
            {

                //  Random 

                int fNameRindex = _Rand.Next(_fNameList.Count);
                int lnameRindex = _Rand.Next(_lnameList.Count);
                int mnameRindex = _Rand.Next(_mnameList.Count);
                int GenderRindex = _Rand.Next(_GenderSetInput.Count);
                int DOBRindex = _Rand.Next(_DOBList.Count);

                int LocRindex = _Rand.Next(locList.Count);
                LocationContent locContent = locList[LocRindex];

                DateTime admitTime = DateTime.Now;
                admitTime = admitTime.AddSeconds(AdtTimeCount++);

                int count = _Count++;
                PatientADTDO adt = new PatientADTDO()
                {
                    FirstName = !string.IsNullOrEmpty(_fNameList[fNameRindex]) ? _fNameList[fNameRindex] + count : "",
                    LastName = _lnameList[lnameRindex] + count,
                    MiddleName = _mnameList[mnameRindex],
                    BirthDate = _DOBList[DOBRindex],
                    Gender = _GenderSetInput[GenderRindex],
                    DeptLocationName = locContent.Dept,
                    FacilityLocationName = locContent.Facility,
                    PatientID = "PID" + count.ToString(),

                    AdmissionDate = admitTime,
                    CreateTime = admitTime,
                };

                string errMsg = string.Empty;
                patientMgr.UpdatePatientADTInfo(adt, ref errMsg);

                if (i > 1000 && (i % 1000 == 0))
                    Console.WriteLine("time elapse in creating {0}: {1} sec", i, stopwatch.ElapsedMilliseconds / 1000);
            }

            using (DataAccessor da = new DataAccessor())
            {
                var lst = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges);
                List<BaseDO> saveList = new List<BaseDO>();
                foreach (PatientADTDO adt in lst)
                {
                    adt.CreateTime = createTime;
                    adt.UpdateTime = updateTime;
                    adt.SetState(DOState.MODIFIED, true);
                    saveList.Add(adt);
                }

                da.SaveChanges(saveList);

                Console.WriteLine("time elapse in creating {0}: {1} sec", adtCount, stopwatch.ElapsedMilliseconds / 1000);
            }
        }

        
        /// <summary>
        /// Moves the admission date of up to cnt of the earliest-admitted ADTs to a point after
        /// now, using the same pick-up rule as RefreshADTOnUpdateTime.
        /// </summary>
        public static void GeneratePreAdmittedADT(int cnt)
        {
            var da = new DataAccessor();
            var totalCnt = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).Count();

            List<PatientADTDO> lst = null;

            int pickUp = cnt;
            if (totalCnt <= cnt)
            {
                pickUp = totalCnt;
            }

            lst = da.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges).OrderBy(c => c.AdmissionDate).Take(pickUp).ToList();

            List<BaseDO> listSave = new List<BaseDO>();
            int minutesRange = 500;
            int daysRange = 10;

            Random random = new Random();

            DateTime anchorTime = DateTime.Now;

            foreach (var item in lst)
            {
                DateTime pt = anchorTime;
                pt = pt.AddDays(daysRange);

                // The upper bound is exclusive, so r runs from 1 to 499 minutes. With r = 30 the
                // new date is now plus 10 days and 30 minutes.
                int r = random.Next(1, minutesRange);
                pt = pt.AddMinutes(r);

                item.AdmissionDate = pt;   
                item.SetState(DOState.MODIFIED, true);
                listSave.Add(item);
            }

            da.SaveChanges(listSave);
            da.Dispose();
        }
                
        /// <summary>
        /// Runs once per process: it loads locations whose LocationType ID is 3 into
        /// _locationContentList, with each parent location's name as the facility.
        /// </summary>
        private static void _Init()
        {
            if(_INITED)
            {
                return;
            }

            var da = new DataAccessor();
            var query = da.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c=>c.LocationType.ID == 3);

            foreach (var item in query)
            {
                _locationContentList.Add(new LocationContent() { Dept = item.Name, Facility = item.LocationParent.Name });
            }

            // Dispose comes after the loop because the loop runs the query and reads
            // LocationParent through this accessor.
            da.Dispose();

            _INITED = true;
        }//_init
    }//EOC

    /// <summary>
    /// Department and facility names that the generators copy onto each ADT's DeptLocationName and
    /// FacilityLocationName.
    /// </summary>
    public class LocationContent
    {
        public string Dept { get; set; }
        public string Facility { get; set; }
    }

    public class ADTIDFacility
    {
        public Int64 ID { get; set; }
        public string Facility { get; set; }
    }

}

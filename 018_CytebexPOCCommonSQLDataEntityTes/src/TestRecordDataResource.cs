/*
 * Builds randomized TestRecordDO objects for tests from reference data read through a
 * DataAccessor. The constructor calls Init, which loads operators, devices, orders, patients, test
 * types and locations into arrays. GetRecord picks from those arrays with DrawRandom and attaches
 * a panel, an optional annotation, an operator, an order and a patient. It then hands the record
 * to an item simulator, chosen by test type, that fills its test items. GetRecords repeats
 * GetRecord to build a list, and every random choice comes from one shared Random field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;

using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// Holds arrays that Init loads once; GetRecord reads them but never reloads them, so records
    /// reflect the database as it stood at construction.
    /// </summary>
    public class TestRecordDataResource
    {
        /// <summary>
        /// Cache used by Instance; it is an instance field rather than static, so each object keeps
        /// its own cached resource.
        /// </summary>
        protected TestRecordDataResource _Instance = null;

        protected DataAccessor _DataAccessor = null;

        /// <summary>
        /// Operators drawn for records; GetRecord treats indexes below 3 as having no valid
        /// operator.
        /// </summary>
        protected OperatorDO[] operators;
        protected OperatorDO[] orderBys;
        protected OrderDO[] orders;
        protected DeviceDO[] devices;
        protected SampleDO[] samples;
        protected PanelDO[] panels;
        /// <summary>
        /// Patients drawn for records; GetRecord leaves the record without a patient for indexes
        /// below 5.
        /// </summary>
        protected PatientDO[] patients;
        protected TestTypeDO[] cats;

        protected LocationDO[] deviceLocations;


        /// <summary>
        /// The single source of every random choice in this class, including the date and time
        /// draws in GetRecord.
        /// </summary>
        protected Random random = new Random();
        /// <summary>
        /// Prefixes for Description; GetRecord appends a number from 2 to 1999.
        /// </summary>
        protected string[] desc = new string[] { "Matt", "Edward", "Nick", "Pat", "Jim", "Jen", "Wb", "Mountain", "Tropical Sample" };
        protected string[] locNames = new string[] { "CCU", "UCU", "Hematology", "Pediatrics", "Oncology" };
        #region Constructor of Clients

        /// <summary>
        /// Init runs here, so construction queries the database and throws if required rows such as
        /// the CBC panel are missing.
        /// </summary>
        public TestRecordDataResource(DataAccessor da)
        {
            _DataAccessor = da;
            Init();
        }
        #endregion



        #region Multtithread method

        /// <summary>
        /// On the first call this builds another resource from da and stores it; later calls return
        /// that same object and ignore da.
        /// </summary>
        public TestRecordDataResource Instance(DataAccessor da)
        {
            if (_Instance == null)
            {
                _Instance = new TestRecordDataResource(da);
            }
            return _Instance;
        }


        #endregion





        #region Access DB methods

        /// <summary>
        /// Get a list of random test records.
        /// </summary>
        /// <returns>return a list of test records</returns>
        public virtual List<BaseDO> GetRecords(string testTypeName, int count)
        {
            int i;
            List<BaseDO> datas = new List<BaseDO>();

            // Each pass builds an independent record, and a count of zero or less returns an empty
            // list.
            for (i = 0; i < count; i++)
            {
                datas.Add(GetRecord(testTypeName, 1));
            }
            return datas;
        }
        public TestRecordDO GetRecord(string testType, int count)
        {
            // Passing a null model name makes the panel come from the drawn device's own model.
            return GetRecord(testType, count, null);
        }
        protected virtual void AssignPatientData(TestRecordDO r, int patientIndex)
        {
            // patientIndex must lie within patients; GetRecord only passes indexes of 5 or more.
            PatientDO patient = patients[patientIndex];

            // Looks up the ADT row by medical record ID. When there is no match, PatientID, Height
            // and Weight stay unset, but the patient link and full name are still filled.
            PatientADTDO p = _DataAccessor.LoadQuery<PatientADTDO>(MergeOption.OverwriteChanges)
               .Where(c => c.MedicalRecordID == patient.MedicalRecordID).FirstOrDefault<PatientADTDO>();
            if (p != null)
            {
                r.PatientID = p.PatientID;
                r.Height = p.Height.ToString();
                r.Weight = p.Weight.ToString();
            }

            r.Patient = patient;
            r.PatientIDVerified = true;
            r.PatientFullName = _ComposePatientName(patient.LastName, patient.FirstName, patient.MiddleName);
        }

        /// <summary>
        /// Joins first, middle and last names with single spaces and skips null or empty parts, so
        /// ("L", "F", null) gives "F L" and all-empty input gives an empty string.
        /// </summary>
        private string _ComposePatientName(string lastName, string firstName, string middleName)
        {
            String patientName = "";
            if (!string.IsNullOrEmpty(firstName))
                patientName += firstName;

            if (!string.IsNullOrEmpty(middleName))
            {
                if (!patientName.IsNullOrEmpty())
                    patientName += " ";
                patientName += middleName;
            }

            if (!string.IsNullOrEmpty(lastName))
            {
                if (!patientName.IsNullOrEmpty())
                    patientName += " ";
                patientName += lastName;
            }

            return patientName;
        }

        #endregion
        #region internal method

        /// <summary>
        /// Create a test record flag
        /// </summary>
        /// <param name="flagName"></param>
        /// <param name="createTime"></param>
        /// <returns></returns>
        internal TestRecordFlagDO _CreateTestRecordFlag(string flagName, DateTimeOffset createTime)
        {
            TestRecordFlagDO f = new TestRecordFlagDO();
            // Flag is the first FlagDO with that name, or null when none matches; each new flag
            // starts unacknowledged and uncorrected.
            FlagDO fdo = _DataAccessor.LoadQuery<FlagDO>(MergeOption.OverwriteChanges)
            .Where(c => c.Name == flagName).FirstOrDefault();
            f.Flag = fdo;
            f.CreateTime = createTime;
            f.Acknowledged = false;
            f.Corrected = false;
            return f;
        }
        #region Create test data route
        /// <summary>
        /// Create a test annotation
        /// </summary>
        /// <param name="commentCode"></param>
        /// <param name="comment"></param>
        /// <param name="flagForReview"></param>
        /// <param name="createTime"></param>
        /// <returns></returns>
        internal TestAnnotationDO _CreateTestAnnotation(int commentCode, string comment, bool flagForReview, DateTimeOffset createTime)
        {
            TestAnnotationDO o = new TestAnnotationDO();
            o.Code = commentCode.ToString();
            o.Name = comment;
            o.Description = comment;
            o.CreateTime = createTime;
            o.FromDevice = true;
            o.FlagForReview = flagForReview;
            // Chartable is always the opposite of FlagForReview, so a flagged annotation is never
            // chartable.
            o.Chartable = !flagForReview;
            return o;
        }
        /// <summary>
        /// Create a test record information
        /// </summary>
        /// <returns></returns>
        internal TestRecordInfoDO _CreateTestRecordInfo()
        {
            TestRecordInfoDO t = new TestRecordInfoDO();
            // The doctor name gets a numeric suffix from 1 to 999.
            t.Doctor = "Testing Doctor" + DrawRandom(1, 1000);
            t.CreateTime = new DateTimeOffset(DateTime.Now);
            return t;
        }

        /// <summary>
        /// Create a test record status.
        /// </summary>
        /// <returns></returns>
        internal TestRecordStatusDO _CreateTestRecordStatus()
        {
            TestRecordStatusDO trStatus = new TestRecordStatusDO();
            // The processing status is a new in-memory object named COMPLETED, not one read from
            // the database.
            ProcessingStatusDO p = new ProcessingStatusDO();
            p.Name = "COMPLETED";

            trStatus.CreateTime = new DateTimeOffset(DateTime.Now);
            trStatus.ProcessingStatu = p;
            return trStatus;
        }
        #endregion
        #endregion
        #region Extend external method

        /// <summary>
        /// Get one test record random.
        /// </summary>
        /// <returns></returns>
        public TestRecordDO GetRecord(string testType, int count, string dModelName)
        {
            TestRecordDO row = new TestRecordDO();
            // The date uses a fixed year, with month and day drawn between the TestConstants
            // bounds (upper bounds exclusive). Its time starts at midnight and is shifted forward
            // further down.
            DateTimeOffset d = new DateTimeOffset(new DateTime(2013, random.Next(TestConstants.MONTH_LOW, TestConstants.MONTH_HIGH), random.Next(TestConstants.DAY_LOW, TestConstants.DAY_HIGH)));
            //generate device
            DeviceDO dev = devices[DrawRandom(0, devices.Count() - 1)];
            row.Device = dev;
            //get panel
            PanelDO panel = null;
            string deviceModelStr = "";
            // dModelName replaces the device's model name only when choosing the panel; row.Device
            // stays the device that was drawn.
            if (dModelName == null)
            {
                deviceModelStr = dev.DeviceModel.Name;
            }
            else
            {
                deviceModelStr = dModelName;
            }
            // Two specific model-name cases load a fixed panel by name, and First throws if that
            // panel is absent. Every other model takes the first panel of its model's first
            // cartridge type.
            if (deviceModelStr.Equals("Bulldog"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name == "CBC").First<PanelDO>();
            }
            else if (deviceModelStr.Equals("i-STAT300") || deviceModelStr.Equals("i-STAT400"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(MergeOption.OverwriteChanges)
                .Where(c => c.Name == "EC8+").First<PanelDO>();
            }
            else
            {
                panel = dev.DeviceModel.cartridgeTypes.First().Panels.First();
            }

            //setup anotation.
            int val = DrawRandom(1, 100);
            // DrawRandom(1, 100) yields 1 to 99. Values 1–49 add an annotation flagged for review,
            // 50–74 add a chartable one, and 75 or more add none. The value itself becomes the
            // comment code and text, and the annotation keeps the unshifted midnight time.
            if (val < 75)
            {
                int commentCode = val;
                string comment = commentCode.ToString();
                bool flagForReview = false;
                if (val < 50)
                {
                    flagForReview = true;
                }
                if (row.TestAnnotations == null)
                {
                    row.TestAnnotations = new List<TestAnnotationDO>();
                }
                row.TestAnnotations.Add(_CreateTestAnnotation(commentCode, comment, flagForReview, d));
            }
            row.Location = row.Device.Location;
            // Indexes 0, 1 and 2 mark the operator as invalid and uncertified; higher indexes use
            // that operator and copy its Code as the original operator ID. An empty operators
            // array makes Random.Next throw.
            int iVal = DrawRandom(0, operators.Count() - 1);
            if (iVal < 3)
            {
                row.Operator = null;
                row.InvalidOperator = true;
                row.OperatorCertified = false;
                row.OriginalOperatorID = null;
                // Only an empty flag list is attached here; no flag is created for the missing
                // operator.
                if (row.TestRecordFlags == null)
                {
                    row.TestRecordFlags = new List<TestRecordFlagDO>();
                }

            }
            else
            {
                row.Operator = operators[iVal];
                row.OperatorCertified = true;
                row.InvalidOperator = false;
                row.OriginalOperatorID = row.Operator.Code;
            }
            row.Order = orders[DrawRandom(0, orders.Count() - 1)];
            // Indexes 0 to 4 leave the record with no patient and unverified; all other indexes
            // load the patient and its ADT data.
            int iPatientVal = DrawRandom(0, patients.Count() - 1);
            if (iPatientVal < 5)
            {
                row.PatientID = null;
                row.Patient = null;
                row.PatientIDVerified = false;
                if (row.TestRecordFlags == null)
                {
                    row.TestRecordFlags = new List<TestRecordFlagDO>();
                }

            }
            else
            {
                AssignPatientData(row, iPatientVal);
            }
            // This is copied after the branch, so it is null for records with no patient or no ADT
            // match.
            row.OriginalPatientID = row.PatientID;


            row.PanelName = panel.Name;
            row.CartridgeType = panel.CartridgeType;
            // Takes the first lot of the panel's cartridge type, or null when that type has no
            // lots.
            row.CartridgeLot = row.CartridgeType.CartridgeLots.FirstOrDefault();
            row.SequenceNum = Guid.NewGuid();

            int reagentExpired = TestConstants.DAY_LOW;

            // The record starts expired and is cleared only when the lot has an expiration date
            // later than the drawn date. The comparison uses the date before the time offset below
            // is added.
            row.ReagentExpired = true;
            if (row.CartridgeLot != null)
            {
                if (row.CartridgeLot.ExpirationDate != null)
                {
                    DateTime d1 = row.CartridgeLot.ExpirationDate.Value.DateTime;
                    if (DateTime.Compare(d.DateTime, d1) < 0)
                    {
                        row.ReagentExpired = false;
                    }
                }
            }

            // Adds 1 to 10 hours and 1 to 58 minutes; for example, drawing 3 and 20 turns midnight
            // into 03:20. MeasureEndTime and CreateTime both get the shifted value.
            int meauserEndTimeHour = random.Next(1, 11);
            int meauserEndTimeMinute = random.Next(1, 59);
            TimeSpan addTimeSpan = new TimeSpan(meauserEndTimeHour, meauserEndTimeMinute, 0);
            d = d + addTimeSpan;
            row.MeasureEndTime = d;
            row.CreateTime = d;


            row.Description = desc[DrawRandom(0, desc.Count() - 1)] + DrawRandom(2, 2000);

            IItemSim sim = null;


            // Panel and data accessor must be set on the simulator before FillItems adds items to
            // row. A patient-type record that ends up with no items is marked Failed.
            if (testType.Equals(TestConstants.TESTTYPE_PATIENT))//Blood gas
            {
                sim = new BloodItemSim();
                sim._DataAccessor = _DataAccessor;
                sim.Panel = panel;
                row.TestType = GetTestType(TestConstants.TESTTYPE_PATIENT);
                sim.FillItems(row);
                if (row.TestItems.Count == 0)
                {
                    row.Failed = true;
                }
            }
            else if (testType.Equals(TestConstants.TESTTYPE_ISTAT))
            {
                // The ISTAT branch also assigns the patient test type and never sets Failed. Any
                // other testType leaves TestType unset and adds no items.
                row.TestType = GetTestType(TestConstants.TESTTYPE_PATIENT);
                sim = new IStatItemSim();

                sim.Panel = panel;
                sim._DataAccessor = _DataAccessor;
                sim.FillItems(row);

            }


            // Each record gets exactly one info, one status and one transfer entry; the transfer
            // carries the record's operator, which may be null.
            if (row.TestRecordInfoes == null)
            {
                row.TestRecordInfoes = new List<TestRecordInfoDO>();
            }
            row.TestRecordInfoes.Add(_CreateTestRecordInfo());

            if (row.TestRecordStatus == null)
            {
                row.TestRecordStatus = new List<TestRecordStatusDO>();
            }
            row.TestRecordStatus.Add(_CreateTestRecordStatus());

            RecordTransferDO rt = new RecordTransferDO();
            rt.Operator = row.Operator;
            if (row.RecordTransfers == null)
            {
                row.RecordTransfers = new List<RecordTransferDO>();
            }
            row.RecordTransfers.Add(rt);
            return row;
        }

        /// <summary>
        /// Get specific test type from the loaded test types
        /// </summary>
        /// <param name="name">name of test type </param>
        /// <returns></returns>
        internal TestTypeDO GetTestType(string name)
        {
            // Searches only the test types that Init loaded and returns null when no name matches.
            TestTypeDO t = cats.Where(c => c.Name == name).FirstOrDefault();
            return t;
        }
        #endregion

        #region Initialize and helper

        /// <summary>
        /// Every array must be filled before GetRecord runs. The CBC panel lookup uses First and
        /// throws if that panel is missing.
        /// </summary>
        protected void Init()
        {
            operators = GetUserByRole("USER").ToArray();
            orderBys = GetUserByRole("Physician").ToArray();
            devices = _DataAccessor.Load<DeviceDO>(new DeviceDO()).ToArray();
            orders = _DataAccessor.Load<OrderDO>(new OrderDO()).ToArray();
            PanelDO panel = _DataAccessor.LoadQuery<PanelDO>(MergeOption.OverwriteChanges)
            .Where(c => c.Name == "CBC").First();
            panels = new PanelDO[] { panel };
            cats = _DataAccessor.Load<TestTypeDO>(new TestTypeDO()).ToArray();
            patients = _DataAccessor.Load<PatientDO>(new PatientDO()).ToArray();
            // Needs a base location type to exist; deviceLocations then holds every location whose
            // type is a base one.
            LocationTypeDO localLoc = _DataAccessor.Load<LocationTypeDO>(new LocationTypeDO()).Where(c => c.IsBase == true).FirstOrDefault();
            string locName = localLoc.Name;
            deviceLocations = _DataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.IsBase == true).ToArray<LocationDO>();
        }

        protected List<OperatorDO> GetUserByRole(string roleName)
        {
            List<RoleDO> roles = _DataAccessor.Load<RoleDO>(new RoleDO());
            RoleDO role = roles.Where(c => c.Name == roleName).FirstOrDefault();
            List<OperatorDO> operatorForReturn = new List<OperatorDO>();

            // Reaches operators through the role links that match the role name, so an operator
            // linked to the role twice appears twice.
            IQueryable<RoleByOperatorDO> roleperoperator = _DataAccessor.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Role.Name.Equals(roleName));
            var operatorQuery = roleperoperator.Select(value => value.Operator);
            return operatorQuery.ToList();

        }


        /// <summary>
        /// Draw a rando count between first and second count
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        protected int DrawRandom(int first, int second)
        {
            // Random.Next excludes the upper bound, so DrawRandom(1, 100) yields 1 to 99; it
            // throws when second is less than first.
            return random.Next(first, second);
        }
        #endregion
    }
}

/*
 * Builds randomized TestRecordDO objects for data-access tests from reference data read through a
 * DataAccessor. Constructing an instance runs Init, which loads operators, devices, panels, test
 * types, patients and locations into static arrays that every later instance also sees. GetRecord
 * draws a device, a panel, an operator, a patient, a date, comments and flags at random, then
 * hands the record to an item simulator that adds its test items. GetRecords calls GetRecord
 * repeatedly to build a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using System.Linq.Expressions;
using Cytebex.POC.Framework;
using System.Linq.Expressions;

namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// Tansmit resources following the specific requirement. The resource should be randomized as possible. This is a singleton.
    /// </summary>
    public class RecordDataResource
    {

        #region Properties

        /// <summary>
        /// Shared instance returned by both Instance overloads; the overload taking isNew replaces
        /// it on every call.
        /// </summary>
        protected static RecordDataResource _Instance;

        protected DataAccessor _DataAccessor;

        /// <summary>
        /// Per-instance guard, so every new instance runs Init again and overwrites the static
        /// arrays.
        /// </summary>
        private bool Initiated = false;

        /// <summary>
        /// Operators in the "USER" role; GetRecord treats the first three indexes as uncertified
        /// and invalid.
        /// </summary>
        protected static OperatorDO[] operators;

        /// <summary>
        /// Operators in the "Physician" role, loaded by Init.
        /// </summary>
        protected static OperatorDO[] orderBys;

        protected static OrderDO[] orders;

        protected static DeviceDO[] devices;

        protected static SampleDO[] samples;

        protected static PanelDO[] panels;

        protected static PatientDO[] patients;

        /// <summary>
        /// Test types loaded by Init and searched by name in GetTestType.
        /// </summary>
        protected static TestTypeDO[] cats;


        protected static string[] locNames = new string[] { "CCU", "UCU", "Hematology", "Pediatrics", "Oncology" };

        protected static LocationDO[] deviceLocations;

        /// <summary>
        /// Name prefixes for record descriptions; GetRecord appends a random number, for example
        /// "Sam" and 517 give "Sam517".
        /// </summary>
        protected static string[] desc = new string[] { "Alex", "Robin", "Casey", "Sam", "Jordan", "Taylor", "Wb", "Mountain", "Tropical Sample" };

        #endregion


        #region Public Methods

        /// <summary>
        /// retrieve singleton reference
        /// </summary>
        /// <returns></returns>
        public static RecordDataResource Instance(DataAccessor da, bool isNew = true)
        {
            // Always builds a new instance whatever isNew holds, so Init reloads all the static
            // arrays from da.
            _Instance = new RecordDataResource(da);
            return _Instance;
        }

        public static RecordDataResource Instance(DataAccessor da)
        {
            // Creates the instance lazily on first call and returns the existing one afterwards,
            // ignoring da.
            if (_Instance == null)
                _Instance = new RecordDataResource(da);
            return _Instance;
        }

        /// <summary>
        /// Generate list of TestRecordDOs. If the size is greater than locals, resource will be reused
        /// </summary>
        /// <param name="testTypeName"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public virtual List<BaseDO> GetRecords(string testTypeName, int count)
        {
            List<BaseDO> rl = new List<BaseDO>();
            // Each pass builds one independent record; a count of zero or less returns an empty
            // list.
            for (int i = 0; i < count; i++)
            {
                rl.Add(GetRecord(testTypeName, 1));
            }
            return rl;
        }

        public TestRecordDO GetRecord(string testType, int count)
        {
            return GetRecord(testType, count, null);
        }
        #endregion


        #region Construction Initialization

        protected RecordDataResource(DataAccessor da)
        {
            _DataAccessor = da;
            // Init must run before GetRecord, because GetRecord indexes the static arrays it
            // fills.
            Init();
        }

        /// <summary>
        /// One generator per instance drives every random choice, including DrawRandom.
        /// </summary>
        protected Random random = new Random();

        #endregion

        #region Record Creation
        internal TestRecordFlagDO _CreateTestRecordFlag(string flagName, DateTimeOffset createTime)
        {
            var trf = new TestRecordFlagDO();
            // Returns null when no FlagDO has the given name.
            var flag = _DataAccessor.LoadQuery<FlagDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == flagName).FirstOrDefault();
            if (flag == null)
                return null;
            trf.Flag = flag;
            trf.CreateTime = createTime;
            trf.Acknowledged = false;
            trf.Corrected = false;
            return (trf);
        }

        internal TestAnnotationDO _CreateTestAnnotation(string commentCode, string comment, bool flagForReview, DateTimeOffset createTime)
        {
            var comm = new TestAnnotationDO();
            comm.Code = commentCode;
            comm.Name = comment;
            comm.Description = comment;
            comm.CreateTime = createTime;
            comm.FromDevice = true;
            comm.FlagForReview = flagForReview;
            // A comment flagged for review is never chartable, and an unflagged one always is.
            comm.Chartable = !flagForReview;
            return comm;
        }


        public TestRecordDO GetRecord(string testType, int count, string dModelName)
        {
            TestRecordDO rec = new TestRecordDO();
            //Assing thecreateTime
            DateTimeOffset recDate = new DateTimeOffset(new DateTime(2013, random.Next(TestConstants.MONTH_LOW, TestConstants.MONTH_HIGH), random.Next(TestConstants.DAY_LOW, TestConstants.DAY_HIGH)));

            //Assign the device. Use arbitary device that has a certain panel. DeviceModel should pick to TestType + DeviceType.
            //Currently, only use this two panels for the time being
            DeviceDO dev = devices[DrawRandom(0, devices.Count() - 1)];
            // The device also supplies the record's location further down, and its model name
            // picks the panel unless dModelName is given.
            rec.Device = dev;
            PanelDO panel = null;
            string tn = "";
            if (dModelName == null)
                tn = dev.DeviceModel.Name;
            else
                tn = dModelName;
            // "IVIS-Hem" maps to the CBC panel and the two i-STAT models map to EC8+. First throws
            // if that panel is missing from the data.
            if (tn.Equals("IVIS-Hem"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "CBC").First();
            }
            else if (tn.Equals("i-STAT300") || tn.Equals("i-STAT400"))
            {
                panel = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "EC8+").First();
            }
            else
            {
                // Any other model takes the first panel of its first cartridge type, which throws
                // if either list is empty.
                panel = dev.DeviceModel.cartridgeTypes.First().Panels.First();
            }

            //Set the probability to generate comments
            int chance = DrawRandom(1, 100);

            // DrawRandom(1, 100) yields 1 to 99, so 74 of 99 values add an annotation. A draw of
            // 42 gives code and text "42" and, being under 50, flags it for review.
            if (chance < 75)
            {
                int code = chance;
                string comment = code.ToString();
                bool flag = false;
                if (chance < 50)
                    flag = true;
                if (rec.TestAnnotations == null)
                    rec.TestAnnotations = new List<TestAnnotationDO>();
                rec.TestAnnotations.Add(_CreateTestAnnotation(code + "", comment, flag, recDate));
            }

            //Assing the location by device
            rec.Location = rec.Device.Location;

            //User for the test record
            int operatorIndex = DrawRandom(0, operators.Count() - 1);
            // Indexes 0, 1 and 2 mark the record as having an uncertified, invalid operator. Any
            // other index gives a certified one.
            if (operatorIndex < 3)
            {
                rec.Operator = operators[operatorIndex];
                rec.OperatorCertified = false;
                rec.InvalidOperator = true;
                rec.OriginalOperatorID = rec.Operator.Code;
            }
            else
            {
                rec.Operator = operators[operatorIndex];
                rec.OperatorCertified = true;
                rec.InvalidOperator = false;
                rec.OriginalOperatorID = rec.Operator.Code;
            }
            //Assign patient
            int patientIndex = DrawRandom(0, patients.Count() - 1);
            //treat the first 5 patient indexes as invalid patient IDs
            if (patientIndex < 5)
            {
                // No patient is attached, and the INVALID_PATIENTID flag is added instead.
                rec.PatientID = null;
                rec.Patient = null;
                rec.PatientIDVerified = false;
                if (rec.TestRecordFlags == null)
                {
                    rec.TestRecordFlags = new List<TestRecordFlagDO>();
                }
                rec.TestRecordFlags.Add(_CreateTestRecordFlag("INVALID_PATIENTID", recDate));
            }
            else
            {
                AssignPatientData(rec, patientIndex);
            }
            // Copied after both branches, so it is null for invalid patients or when no ADT row
            // matched.
            rec.OriginalPatientID = rec.PatientID;

            //Device asssignment and panel
            rec.PanelName = panel.Name;
            rec.CartridgeType = panel.CartridgeType;
            // Takes the first lot of the cartridge type, or null when it has none, in which case
            // no serial number is set.
            rec.CartridgeLot = rec.CartridgeType.CartridgeLots.FirstOrDefault();
            if (rec.CartridgeLot != null)
                rec.CartridgeSerialsNum = rec.CartridgeLot.LotNum;
            rec.SequenceNum = Guid.NewGuid();

            // Starts as expired and is cleared only when a lot has an expiration date later than
            // the record date. A lot without a date therefore counts as expired.
            rec.ReagentExpired = true;
            if (rec.CartridgeLot != null && rec.CartridgeLot.ExpirationDate.HasValue)
            {
                var d = rec.CartridgeLot.ExpirationDate.Value;
                var date2 = d.DateTime;
                if (DateTime.Compare(recDate.DateTime, date2) < 0)
                {
                    rec.ReagentExpired = false;
                }
            }
            // Both checks together just mean the value is true, and they add the CARTRIDGEEXPIRED
            // flag.
            if (rec.ReagentExpired.GetValueOrDefault() == true && rec.ReagentExpired.HasValue)
            {
                if (rec.TestRecordFlags == null)
                {
                    rec.TestRecordFlags = new List<TestRecordFlagDO>();
                }
                rec.TestRecordFlags.Add(_CreateTestRecordFlag("CARTRIDGEEXPIRED", recDate));
            }
            //Assign the end time

            int minHigh = random.Next(1, 11);
            int secHigh = random.Next(1, 59);
            // The TimeSpan(hours, minutes, seconds) constructor is used here, so 3 and 20 add
            // three hours and twenty minutes. The sum becomes both the measure end time and the
            // creation time.
            TimeSpan ts = new TimeSpan(minHigh, secHigh, 0);
            recDate = recDate + ts;
            rec.MeasureEndTime = recDate;
            rec.CreateTime = recDate;

            // Next's upper bound is exclusive, so the key is a six-digit string from 100000 to
            // 999998.
            rec.RecordKey = random.Next(100000, 999999) + "";

            rec.Description = desc[DrawRandom(0, desc.Count() - 1)] + DrawRandom(2, 2013);


            IItemSim sim = null;
            //Add the Items
            if (testType.Equals(TestConstants.TESTTYPE_PATIENT))
            {
                sim = new BloodItemSim();
                sim._DataAccessor = _DataAccessor;
                sim.Panel = panel;
                rec.TestType = this.GetTestType(TestConstants.TESTTYPE_PATIENT);
                // The simulator needs Panel and _DataAccessor set before FillItems adds items to
                // rec. A patient record with no items is marked Failed.
                sim.FillItems(rec);
                if (rec.TestItems.Count == 0)
                {
                    rec.Failed = true;
                }

            }
            else if (testType.Equals(TestConstants.TESTTYPE_ISTAT))
            {
                // The i-STAT branch also assigns the patient test type. Any other testType string
                // leaves TestType unset and adds no items.
                rec.TestType = this.GetTestType(TestConstants.TESTTYPE_PATIENT);
                sim = new IStatItemSim();
                sim.Panel = panel;
                sim._DataAccessor = _DataAccessor;
                sim.FillItems(rec);
            }
            rec.TestRecordInfoes = new List<TestRecordInfoDO>();
            // Every record gets one info entry with ReadyToSendStatus "TRUE".
            rec.TestRecordInfoes.Add(new TestRecordInfoDO { ReadyToSendStatus = "TRUE" });
            return rec;
        }


        protected virtual void AssignPatientData(TestRecordDO r, int patientIndex)
        {
            var patient = patients[patientIndex];
            // Looks up the ADT row by medical record ID. If none exists, PatientID, Height and
            // Weight stay unset, yet the patient is still marked verified.
            var patientADT = _DataAccessor.LoadQuery<PatientADTDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.MedicalRecordID == patient.MedicalRecordID).FirstOrDefault();
            if (patientADT != null)
            {
                r.PatientID = patientADT.PatientID;
                r.Height = patientADT.Height.ToString();
                r.Weight = patientADT.Weight.ToString();
            }
            r.Patient = patient;
            r.PatientIDVerified = true;
            r.PatientFullName = _ComposePatientName(patient.LastName, patient.FirstName, patient.MiddleName);
        }

        private string _ComposePatientName(string lastName, string firstName, string middleName)
        {
            //get ful name
            string fn = "";
            // Joins first, middle and last names with single spaces, skipping null or empty parts;
            // first "F", middle null and last "L" give "F L".
            if (!string.IsNullOrEmpty(firstName))
                fn += firstName;
            if (!string.IsNullOrEmpty(middleName))
            {
                if (!fn.IsNullOrEmpty<char>())
                    fn += " ";
                fn += middleName;
            }
            if (!string.IsNullOrEmpty(lastName))
            {
                if (!fn.IsNullOrEmpty<char>())
                    fn += " ";
                fn += lastName;
            }
            return fn;
        }

        internal TestTypeDO GetTestType(string name)
        {
            return cats.Where(c => c.Name == name).FirstOrDefault();
        }

        #endregion

        protected void Init()
        {
            if (Initiated)
                return;
            operators = GetUserByRole("USER").ToArray();
            orderBys = GetUserByRole("Physician").ToArray();
            devices = _DataAccessor.Load<DeviceDO>(new DeviceDO()).ToArray();
            orders = _DataAccessor.Load<OrderDO>(new OrderDO()).ToArray();
            // CBC must exist or First throws. EC8+ may be missing, which leaves a null entry in
            // panels.
            PanelDO cbc = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "CBC").First();
            PanelDO chem = _DataAccessor.LoadQuery<PanelDO>(System.Data.Objects.MergeOption.OverwriteChanges).Where(c => c.Name == "EC8+").FirstOrDefault();
            panels = new PanelDO[] { cbc, chem };
            cats = _DataAccessor.Load<TestTypeDO>(new TestTypeDO()).ToArray();
            patients = _DataAccessor.Load<PatientDO>(new PatientDO()).ToArray();
            LocationTypeDO baseType = _DataAccessor.Load<LocationTypeDO>(new LocationTypeDO()).Where(c => c.IsBase == true).FirstOrDefault();
            // Reading Name throws when no location type has IsBase set.
            var tname = baseType.Name;
            // Only locations whose type is a base type are kept.
            deviceLocations = (from c in _DataAccessor.LoadQuery<LocationDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                               where c.LocationType.IsBase == true
                               select c).ToArray();
            Initiated = true;
        }

        protected List<OperatorDO> GetUserByRole(string roleName)
        {
            var roles = _DataAccessor.Load<RoleDO>(new RoleDO());
            var role = roles.Where(c=>c.Name == roleName).FirstOrDefault();
            List<OperatorDO> users = new List<OperatorDO>();
            // Matches role assignments by role name and projects each one to its operator.
            var roleOperators = _DataAccessor.LoadQuery<RoleByOperatorDO>(System.Data.Objects.MergeOption.OverwriteChanges)
                .Where(c => c.Role.Name.Equals(roleName))
                .Select(value => value.Operator);
            users = roleOperators.ToList();
            return users;
        }

        protected int DrawRandom(int first, int second)
        {
            // The upper bound is exclusive, so DrawRandom(a, b) returns a value from a to b - 1.
            return random.Next(first, second);
        }
    }

}

/*
 * Fills the apoctestrecord and apoctestitem SQL tables with randomly generated test results. Init
 * loads reference data through DataAccessor into static arrays, guarded by a static flag. It also
 * builds a map from analyte name to a serialized range limit. CreateRecords runs Init and then
 * _CreateHeader, which inserts each header row with randomly drawn device, operator and patient
 * keys, reads back the new identity and calls _CreateTestItems to add one item per loaded analyte.
 * All random values come from one Random per simulator instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using Cytebex.POC.Common.DataProvider;
using Cytebex.POC.Common.SQLDataEntity.Test;
using Cytebex.POC.Common.Utilities.Serialization;
using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.SQLDataSimulator
{
    /// <summary>
    /// Reference arrays and cartridgeInfo are static and shared by every instance, while the
    /// Random, lock, accessor and range map belong to each instance.
    /// </summary>
    public class ADORecordSimulator
    {

        private object lockObject4Range = new object();

        /// <summary>
        /// number of test records created by CreateRecords()
        /// </summary>
        private int _Count;

        /// <summary>
        /// Shared by DrawRandom and _FillTestItemValues, so header draws and item values come from
        /// one sequence per instance.
        /// </summary>
        Random random = new Random();

        /// <summary>
        /// Description
        /// </summary>
        protected static string[] desc = new[] { "Arlo", "Bexley", "Corin", "Dace", "Elwin", "Fenna", "Wb", "Mountain", "Tropical Sample" };

        protected static string[] locNames = new[] { "CCU", "UCU", "Hematology", "Pediatrics", "Oncology" };

        /// <summary>
        /// data retrieve from POC server
        /// </summary>
        protected static OperatorDO[] operators;
        /// <summary>
        /// Users linked to the Physician role, filled by Init.
        /// </summary>
        protected static OperatorDO[] orderBys;
        protected static OrderDO[] orders;
        protected static DeviceDO[] devices;
        protected static SampleDO[] samples;
        protected static PanelDO[] panels;
        protected static PatientDO[] patients;
        protected static TestTypeDO[] cats;
        /// <summary>
        /// Locations whose type is a base type, filled by Init; header rows take their location
        /// from the drawn device instead.
        /// </summary>
        protected static LocationDO[] deviceLocations;
        /// <summary>
        /// Analytes of the CBC panel; _CreateTestItems writes one item row per entry for every
        /// header.
        /// </summary>
        protected static AnalyteDO[] analytes;

        /// data maintain in local DB
        protected static CartridgeInfo cartridgeInfo = new CartridgeInfo();

        /// <summary>
        /// Per-instance lock around Init; the static Initiated flag lets later calls on any
        /// instance return before locking.
        /// </summary>
        private object lockObject = new object();

        private DataAccessor _DataAccessor;

        /// <summary>
        /// Analyte name to serialized AppliedAnalyteRangeLimit. It is per instance, so it is still
        /// null on an instance whose Init returned early, and GetRangeByanalyte then builds it.
        /// </summary>
        IDictionary<string, string> _AnalyteRangeMap;

        /// <summary>
        /// is initilized
        /// </summary>
        private static bool Initiated = false;

        /// <summary>
        /// The count is kept for the parameterless CreateRecords.
        /// </summary>
        public ADORecordSimulator(int count)
        {
            _Count = count;
        }

        /// <summary>
        /// _Count stays 0 here, so CreateRecords() loads reference data but inserts no rows.
        /// </summary>
        public ADORecordSimulator()
        {
        }

        public void CreateRecords(int count)
        {

            // Create Header
            Stopwatch sw = Stopwatch.StartNew();

            // Init must come first because _CreateHeader indexes the static arrays it fills, and
            // they are null until then.
            Init();

            _CreateHeader(count);

            Console.WriteLine("Records Created={0}/ms={1}", count, sw.ElapsedMilliseconds);
        }

        public void CreateRecords()
        {
            CreateRecords(_Count);
        }

        /// <summary>
        /// Inserts count header rows through one open connection and one command, overwriting the
        /// parameter values on each pass and reading each row's new key before adding its items.
        /// </summary>
        protected bool _CreateHeader(int count)
        {
            ConnMgr mgr = new ConnMgr();

            SqlConnection cnn = mgr.GetConnection();
            cnn.Open();
            bool flag = true;
            DataSet ds = new DataSet();
            SqlDataAdapter da = new SqlDataAdapter();
            da.SelectCommand = new SqlCommand("select testrecordpkid from apoctestrecord", cnn);

            da.Fill(ds, "apoctestrecord");
            DataTable dt = ds.Tables["apoctestrecord"];

            #region sql parameters
            try
            {
                // testtypepkid is fixed to 1 in the SQL. The batch's second statement copies
                // @@IDENTITY, the last identity value made in this session, into the output
                // parameter.
                SqlCommand cmd = new SqlCommand("insert into apoctestrecord (Description, devicepkid, cartridgeLotpkid, cartridgetypepkid, operatorpkid, patientpkid, locationpkid, patientid, failed, panelName, testtypepkid) values(@Description, @devicepkid, @cartridgeLotpkid, @cartridgetypepkid, @operatorpkid, @patientpkid, @locationpkid, @patientid, @failed, @panelName, 1); Set @TestRecordPKID=@@Identity", cnn);
                cmd.Parameters.Add("@Description", SqlDbType.VarChar, 30, "Description");
                cmd.Parameters.Add("@devicePKID", SqlDbType.BigInt, 4, "devicepkid");
                cmd.Parameters.Add("@cartridgetypepkid", SqlDbType.BigInt, 5, "cartridgetypepkid");
                cmd.Parameters.Add("@cartridgeLotpkid", SqlDbType.BigInt, 5, "cartridgeLotpkid");
                cmd.Parameters.Add("@operatorpkid", SqlDbType.BigInt, 5, "operatorpkid");
                cmd.Parameters.Add("@patientpkid", SqlDbType.BigInt, 5, "patientpkid");
                cmd.Parameters.Add("@locationpkid", SqlDbType.BigInt, 5, "locationpkid");
                cmd.Parameters.Add("@patientid", SqlDbType.VarChar, 50, "patientid");
                cmd.Parameters.Add("@failed", SqlDbType.Bit, 1, "failed");
                cmd.Parameters.Add("@panelName", SqlDbType.VarChar, 30, "panelName");
                // Only this parameter is switched to Output, inside the loop; the others stay
                // Input.
                cmd.Parameters.Add("@TestRecordPKID", SqlDbType.BigInt, 30, "TestRecordPKID");
                #endregion

                // Every row goes through this one connection with no transaction, so rows inserted
                // before a failure stay in the tables.
                for (int i = 0; i < count; ++i)
                {
                    // Test time
                    DateTime testTime = new DateTime(2010, random.Next(TestConstants.MONTH_LOW, TestConstants.MONTH_HIGH), random.Next(TestConstants.DAY_LOW, TestConstants.DAY_HIGH));

                    string date = testTime.Month + "/" + testTime.Date + "/" + testTime.Year;
                    // Location Name
                    string locationName = locNames[DrawRandom(0, locNames.Count() - 1)];

                    // Device
                    DeviceDO device = devices[DrawRandom(0, devices.Count() - 1)];
                    long devicePKID = device.ID;
                    // The record's location is the drawn device's location, not a draw from
                    // locNames or deviceLocations.
                    long deviceLocationPKID = device.Location.ID;
                    // Operator
                    int index = DrawRandom(0, operators.Count() - 1);
                    long operatorPKID = operators[index].ID;

                    if (index >= 3)// only admin and expert can be operator
                    {
                        operatorPKID = operators[index].ID;
                        string code = operators[index].Code;
                    }

                    // Order
                    OrderDO orderDO = orders[DrawRandom(0, orders.Count() - 1)];
                    long orderPKID = orderDO.ID;
                    // Patient
                    int index2 = DrawRandom(0, patients.Count() - 1);
                    long patientPKID = patients[index2].ID;

                    // cartridgeTypePKID
                    long cartridgeTypePKID = cartridgeInfo.CartridgeTypePKID;
                    // cartridgeLotPKID
                    long cartridgeLotPKID = cartridgeInfo.CartridgeLotPKID;

                    #region test parameters
                    random.Next(1, 11);
                    random.Next(1, 59);

                    // Description
                    string description = desc[DrawRandom(0, desc.Count() - 1)] + DrawRandom(2, 2000);

                    Boolean failed = false;

                    #endregion

                    // Description is a desc name plus a number from 2 to 1999. For example, "Dace"
                    // and 417 give "Dace417", which fits the VarChar(30) parameter.
                    cmd.Parameters["@Description"].Value = description;
                    cmd.Parameters["@devicePKID"].Value = devicePKID;
                    cmd.Parameters["@cartridgetypepkid"].Value = cartridgeTypePKID;
                    cmd.Parameters["@cartridgeLotpkid"].Value = cartridgeLotPKID;
                    cmd.Parameters["@operatorpkid"].Value = operatorPKID;
                    cmd.Parameters["@patientpkid"].Value = patientPKID;
                    cmd.Parameters["@locationpkid"].Value = deviceLocationPKID;
                    // Patient id and panel name are the same constants on every row.
                    cmd.Parameters["@patientid"].Value = "123";
                    cmd.Parameters["@failed"].Value = failed;
                    cmd.Parameters["@panelName"].Value = "CBC";
                    cmd.Parameters["@TestRecordPKID"].Direction = ParameterDirection.Output;
                    cmd.ExecuteNonQuery();

                    // The parameter is BigInt, so the value comes back as a boxed long and the
                    // cast unboxes it.
                    long recordPKID = (long)cmd.Parameters["@TestRecordPKID"].Value;
                    // Each call opens its own connection for that record's items.
                    _CreateTestItems(recordPKID);
                }   // end of for
            }   // end of try
            catch (SqlException ee)
            {
                // A SqlException ends the loop and is only printed. Rows inserted so far remain,
                // and the method returns true because flag is never changed.
                Console.WriteLine(ee.ToString());
            }
            finally
            {
                // Also runs when a non-SQL exception escapes the loop; that exception then
                // propagates to the caller.
                cnn.Close();

            }
            cnn.Close();

            return flag;
        }

        /// <summary>
        /// Inserts one apoctestitem row per entry in the static analytes array for the given header
        /// key. It reuses one command whose values _FillTestItemValues overwrites before each
        /// execute.
        /// </summary>
        protected void _CreateTestItems(long recordPKID)
        {
            ConnMgr cm = new ConnMgr();
            SqlConnection cnn = cm.GetConnection();
            cnn.Open();
            SqlCommand cmd = new SqlCommand(
                    "insert into apoctestitem (testrecordpkid, analytepkid, quantityvalue, reportedQuantityValue, QualityValue, ReportedQualityValue, IsRequested, AppliedAnalyteRangeLimit)" +
                    "values(@testrecordpkid, @analytepkid, @quantityvalue, @reportedQuantityValue, @QualityValue, @ReportedQualityValue, @IsRequested, @AppliedAnalyteRangeLimit)", cnn);
            cmd.Parameters.Add("@testrecordpkid", SqlDbType.BigInt, 10, "testrecordpkid");
            cmd.Parameters.Add("@analytepkid", SqlDbType.BigInt, 15, "analytepkid");
            cmd.Parameters.Add("@quantityvalue", SqlDbType.Decimal, 10, "quantityvalue");
            cmd.Parameters.Add("@reportedQuantityValue", SqlDbType.Decimal, 10, "reportedQuantityvalue");
            cmd.Parameters.Add("@QualityValue", SqlDbType.VarChar, 15, "qualityValue");
            cmd.Parameters.Add("@ReportedQualityValue", SqlDbType.VarChar, 15, "reportedqualityvalue");
            cmd.Parameters.Add("@IsRequested", SqlDbType.Bit, 1, "isReqested");
            cmd.Parameters.Add("@AppliedAnalyteRangeLimit", SqlDbType.VarChar, 2500, "appliedAnalyteRangeLimit");

            #region test items
            try
            {
                // Fill Value
                foreach (AnalyteDO analyte in analytes)
                {
                    long analytepkid = analyte.ID;
                    _FillTestItemValues(cmd, recordPKID, analytepkid, analyte);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException ee)
            {
                // A SqlException skips the remaining analytes of this record; the finally closes
                // the connection either way.
                Console.WriteLine(ee.ToString());
            }
            finally
            {
                cnn.Close();
            }
            #endregion
        }

        /// <summary>
        /// Quantity is random in [20, 21); for example, NextDouble 0.37 gives 20.37. The same
        /// number goes into both quantity columns and, as text, into both quality columns. The
        /// range column gets the analyte's string from GetRangeByanalyte. Returns the same command
        /// it was given.
        /// </summary>
        protected SqlCommand _FillTestItemValues(SqlCommand cmd, long recordPKID, long analytepkid,
            AnalyteDO analyte)
        {

            double quantityvalue = random.NextDouble() + 20;

            string qualityValue = GetRangeByanalyte(analyte.Name);

            cmd.Parameters["@testrecordpkid"].Value = recordPKID;
            cmd.Parameters["@analytepkid"].Value = analytepkid;
            cmd.Parameters["@quantityvalue"].Value = quantityvalue;
            cmd.Parameters["@reportedQuantityValue"].Value = quantityvalue;
            cmd.Parameters["@QualityValue"].Value = quantityvalue + "";
            cmd.Parameters["@ReportedQualityValue"].Value = quantityvalue + "";
            cmd.Parameters["@IsRequested"].Value = true;
            cmd.Parameters["@AppliedAnalyteRangeLimit"].Value = qualityValue;

            return cmd;
        }

        #region Analyte Range
        /// <summary>
        /// Builds the map on first use when this instance's Init returned early. A name with no
        /// entry, such as an analyte without Default limits, makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private string GetRangeByanalyte(string analyteName)
        {
            if (_AnalyteRangeMap == null)
            {
                _InitAnalyteRange();
            }
            return _AnalyteRangeMap[analyteName];
        }

        /// <summary>
        /// Replaces the map with a fresh one built from the CBC panel. For each analyte, its
        /// Default limits of types Normal, Critical and Measurable set the matching low/high
        /// strings with two decimals, so 4.5 becomes "4.50". A missing type leaves its strings
        /// unset, and analytes with no Default limits get no entry.
        /// </summary>
        private void _InitAnalyteRange()
        {
            _AnalyteRangeMap = new Dictionary<string, string>();

            // This local hides the field and is a newly constructed accessor, not the one Init
            // obtains.
            DataAccessor _DataAccessor = new DataAccessor();

            // First throws InvalidOperationException when no panel is named CBC.
            PanelDO panel = _DataAccessor.Load<PanelDO>(new PanelDO()).Where(c => c.Name == "CBC").First();

            ICollection<AnalyteByPanelDO> analytes = panel.AnalyteByPanels;

            for (int i = 0; i < analytes.Count; ++i)
            {
                AnalyteByPanelDO analyteByPanel = analytes.ElementAt(i);
                AnalyteDO analyte = analyteByPanel.Analyte;

                IEnumerable<AnalyteRangeLimitDO> ranges = analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name == "Default");
                AppliedAnalyteRangeLimit aarl = new AppliedAnalyteRangeLimit();
                if (ranges != null && ranges.Count() > 0)
                {
                    var rNormal = ranges.Where(c => c.RangeType == "Normal").FirstOrDefault();
                    var rCritical = ranges.Where(c => c.RangeType == "Critical").FirstOrDefault();
                    var rMeasurable = ranges.Where(c => c.RangeType == "Measurable").FirstOrDefault();

                    if (rNormal != null)
                    {
                        aarl.LowString = String.Format("{0:0.00}", rNormal.Low);
                        aarl.HighString = String.Format("{0:0.00}", rNormal.High);
                    }
                    if (rCritical != null)
                    {
                        aarl.CriticalLowString = String.Format("{0:0.00}", rCritical.Low);
                        aarl.CriticalHighString = String.Format("{0:0.00}", rCritical.High);
                    }
                    if (rMeasurable != null)
                    {
                        aarl.MeasurableLowString = String.Format("{0:0.00}", rMeasurable.Low);
                        aarl.MeasurableHighString = String.Format("{0:0.00}", rMeasurable.High);
                    }

                    string aarlStr = Serializer.SerializeToString(aarl);

                    // Add throws ArgumentException if two analytes of the panel share a name.
                    _AnalyteRangeMap.Add(analyte.Name, aarlStr);
                }
            }
        }
        /// <summary>
        /// Same construction as _InitAnalyteRange for one analyte, without touching the map;
        /// returns null when the analyte has no Default limits.
        /// </summary>
        protected string GetRangeLimitString(AnalyteDO analyte)
        {
            IEnumerable<AnalyteRangeLimitDO> ranges = analyte.AnalyteRangeLimits.Where(c => c.AnalyteRange.Name == "Default");

            AppliedAnalyteRangeLimit aarl = new AppliedAnalyteRangeLimit();
            if (ranges != null && ranges.Count() > 0)
            {
                var rNormal = ranges.Where(c => c.RangeType == "Normal").FirstOrDefault();
                var rCritical = ranges.Where(c => c.RangeType == "Critical").FirstOrDefault();
                var rMeasurable = ranges.Where(c => c.RangeType == "Measurable").FirstOrDefault();

                if (rNormal != null)
                {
                    aarl.LowString = String.Format("{0:0.00}", rNormal.Low);
                    aarl.HighString = String.Format("{0:0.00}", rNormal.High);
                }
                if (rCritical != null)
                {
                    aarl.CriticalLowString = String.Format("{0:0.00}", rCritical.Low);
                    aarl.CriticalHighString = String.Format("{0:0.00}", rCritical.High);
                }
                if (rMeasurable != null)
                {
                    aarl.MeasurableLowString = String.Format("{0:0.00}", rMeasurable.Low);
                    aarl.MeasurableHighString = String.Format("{0:0.00}", rMeasurable.High);
                }

                return Serializer.SerializeToString(aarl);
            }

            return null;
        }
        #endregion

        protected string GetPrepedRangeLimitString(AnalyteDO analyte)
        {
            return null;
        }

        /// <summary>
        /// Random.Next excludes the upper bound, so DrawRandom(0, locNames.Count() - 1) with five
        /// names returns 0 to 3. Equal bounds return first, and second below first throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected int DrawRandom(int first, int second)
        {
            return random.Next(first, second);
        }

        /// <summary>
        /// Initialize internal dummy data
        /// </summary>
        public void Init()
        {
            // The flag is static while the lock is per instance, so this check is what stops
            // repeated loading across instances.
            if (Initiated) return;

            lock (lockObject)
            {
                // Initialize hierachy data in POC server
                if (_DataAccessor == null)
                {
                    _DataAccessor = DataAccessor.GetInstance();
                }
                // operators holds users linked to the Operator role; orderBys holds those linked
                // to Physician.
                operators = GetUserByRole("Operator", _DataAccessor).ToArray();
                orderBys = GetUserByRole("Physician", _DataAccessor).ToArray();
                devices = _DataAccessor.Load<DeviceDO>(new DeviceDO()).ToArray();
                orders = _DataAccessor.Load<OrderDO>(new OrderDO()).ToArray();
                samples = _DataAccessor.Load<SampleDO>(new SampleDO()).ToArray();

                // Each First throws when its panel name is absent, which aborts Init before the
                // flag is set.
                var aPanel = _DataAccessor.LoadQuery<PanelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "CBC").First();
                var bPanel = _DataAccessor.LoadQuery<PanelDO>(MergeOption.OverwriteChanges).Where(c => c.Name == "EC8+").First();
                panels = new[] { aPanel, bPanel };

                PanelDO panel = panels.Where(c => c.Name == "CBC").FirstOrDefault();

                // Initialize test data in POC server
                cartridgeInfo.CartridgeTypePKID = 1;
                // Every header row uses these two cartridge keys.
                cartridgeInfo.CartridgeLotPKID = 1;

                cats = _DataAccessor.Load<TestTypeDO>(new TestTypeDO()).ToArray();
                patients = _DataAccessor.Load<PatientDO>(new PatientDO()).ToArray();

                var baseType = _DataAccessor.Load<LocationTypeDO>(new LocationTypeDO()).Where(c => c.IsBase).FirstOrDefault();
                string baseTypeName = baseType.Name;

                // Only locations whose type is a base type are kept.
                deviceLocations = _DataAccessor.LoadQuery<LocationDO>(MergeOption.OverwriteChanges).Where(c => c.LocationType.IsBase == true).ToArray();
                PanelDO cbc = _DataAccessor.Load<PanelDO>(new PanelDO()).FirstOrDefault();

                // The CBC panel's analytes, in the order the loader returns them, become the items
                // written for every record.
                var analyteByPanels = _DataAccessor.Load<AnalyteByPanelDO>(new AnalyteByPanelDO()).
                    Where(c => c.Panel.Name == "CBC");
                List<AnalyteDO> analyteList = new List<AnalyteDO>();
                foreach (AnalyteByPanelDO analyteByPanel in analyteByPanels)
                {
                    analyteList.Add(analyteByPanel.Analyte);
                }
                analytes = analyteList.ToArray();

                // Builds this instance's range map now, so later GetRangeByanalyte calls on it
                // skip the lazy path.
                _InitAnalyteRange();

                // Set last, so a failure in any load leaves it false and the next call reloads
                // everything.
                Initiated = true;
            }
        }

        /// <summary>
        /// Queries RoleByOperatorDO links whose role name equals roleName and takes each link's
        /// operator; ToList runs the query. An operator with several matching links appears once
        /// per link.
        /// </summary>
        protected List<OperatorDO> GetUserByRole(string roleName, DataAccessor da)
        {
            List<RoleDO> roleList = da.Load<RoleDO>(new RoleDO());
            var currentRole = roleList.Where(c => c.Name == roleName).FirstOrDefault();

            List<OperatorDO> opList = new List<OperatorDO>();

            var rls =
                da.LoadQuery<RoleByOperatorDO>(MergeOption.OverwriteChanges).Where(c => c.Role.Name.Equals(roleName));

            IQueryable<OperatorDO> fr = rls.Select(value => value.Operator);

            return fr.ToList();
        }
    }
}

/*
 * Holds one stored test record: measurement and transfer state, patient, operator, sample and
 * cartridge details, foreign keys paired with navigation objects, and collections of related rows.
 * Each key setter returns early when the value is unchanged. Otherwise it clears a loaded
 * navigation whose ID no longer matches, then stores the key. Navigation and collection setters
 * only store the reference and never write back a key, so a caller changing a link sets both.
 * ControlLotNum and ReagentExpirationDate are computed on each read, and some bool? properties
 * wrap plain bools, so they never read null.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Cytebex.POC.Framework
{
    /// <summary>
    /// Represents the data storage of TestRecord.
    /// </summary>
    public class TestRecordDO : BaseDO
    {
        /// <summary>
        /// ControlLotNum treats this placeholder the same as a blank SampleID or QCLevel. The
        /// comparison is exact and case-sensitive, so "N/A" is not matched.
        /// </summary>
        private string na = "n/a";
        /// <summary>
        /// All key fields below are nullable except _testTypePKID, so the test type key is the only
        /// one that cannot be empty and reads 0 until set.
        /// </summary>
        private Int64? _devicePKID;
        private Int64? _operatorPKID;
        private Int64? _orderPKID;
        private Int64? _patientPKID;
        private Int64 _testTypePKID;
        /// <summary>
        /// Backs TrainingMode. A new record starts with the name of the OBSRoleCode.OBS enum member
        /// as a string, not null.
        /// </summary>
        private String _RoleCode = OBSRoleCode.OBS.ToString();
        private Int64? _methodPKID;
        private Int64? _cartridgeLotPKID;
        private String _CartridgeSerialsNum;
        private String _Weight;
        private String _Height;
        private String _OriginalPatientID;
        private String _PatientID;
        private String _PatientDataInputType;
        /// <summary>
        /// _UserRejected, _hasAlert, _Excluded and _Failed are plain bools behind bool? properties,
        /// so each starts false and their properties never return null.
        /// </summary>
        private bool _UserRejected;
        private Int64? _cartridgeTypePKID;
        private Int64? _locationPKID;
        private bool _hasAlert;
        /// <summary>
        /// Backs TransferStatus. A new record starts with the NotSent member name of
        /// TransferStatusFlag as a string, and any later string replaces it.
        /// </summary>
        private string _TransferStatus = TransferStatusFlag.NotSent.ToString();
        private Int64? _labelUIPKID;
        private string _RecordKey;
        private string _OperatorDataInputType;
        private string _PatientFN;
        private string _PatientMN;
        private string _PatientLN;
        /// <summary>
        /// Backs EncodingType, which reads AnalyteEncodingType.NONE on records that never set it.
        /// </summary>
        private AnalyteEncodingType _EncodingType = AnalyteEncodingType.NONE;
        private bool _Excluded;
        private bool _Failed;
        private String _SampleID;
        private string _OrderNumber;
        private string _SpecimenType;
        private Int64? _simulationTypePKID;
        private string _PatientFullName;
        private bool _ReagentScanned;
        private bool _TestSubjectIDScanned;
        private Boolean _MeterTempInRange;
        private Boolean _StripTempInRange;
        private DateTime? _PatientDOB;
        private Int16? _Age;
        private bool _RepeatInGracePeriod;
        private string _PatientSex;
        private Int64? _qCFileDefPKID;
        /// <summary>
        /// The navigation references from here on are stored exactly as given. Their setters never
        /// touch the matching PKID fields above, so a caller that swaps a navigation must also set
        /// its key to keep the two aligned.
        /// </summary>
        private DeviceDO _device;
        private ICollection<ExceptionDO> _exceptions;
        private ICollection<ExtraItemDO> _extraItems;
        private PatientDO _patient;
        private ICollection<QCRecordDO> _qCRecords;
        private ICollection<RecordTransferDO> _recordTransfers;
        private TestTypeDO _testType;
        private ICollection<TestRecordFlagDO> _testRecordFlags;
        private ICollection<TestRecordStatusDO> _testRecordStatus;
        private ICollection<TestItemDO> _testItems;
        private ICollection<TestAnnotationDO> _testAnnotations;
        private MethodDO _method;
        private CartridgeDO _cartridge;
        private CartridgeLotDO _cartridgeLot;
        private OrderDO _order;
        private CartridgeTypeDO _cartridgeType;
        private LocationDO _location;
        private ICollection<TestRecordHistoryDO> _testRecordHistories;
        private OperatorDO _operator;
        private ICollection<TestRecordFlagDO> _testRecordFlagsReference;
        private ICollection<BDAlertDO> _bDAlerts;
        private SimulationTypeDO _simulationType;
        private ICollection<TestRecordInfoDO> _testRecordInfoes;
        private ICollection<TestRecordByLabelUIDO> _testRecordByLabelUIs;
        /// <summary>
        /// Original and repeat RepeatRecordSetDO sets are held in two separate fields; filling one
        /// does not fill the other.
        /// </summary>
        private ICollection<RepeatRecordSetDO> _repeatRecordOriginalSets;
        private ICollection<RepeatRecordSetDO> _repeatRecordRepeatSets;
        private ICollection<CriticalNotificationDO> _criticalNotifications;
        private QCFileDefDO _qCFileDef;
        private LabelUIDO _labelUI;
        private ICollection<InternalSim4DFDO> _internalSim4DFs;

        #region Properties.
        /// <summary>
        /// Nullable device key. When it changes and a loaded Device has a different ID, Device is
        /// cleared so key and object cannot disagree. For example, with Device.ID 5, setting
        /// DevicePKID to 7 leaves Device null and DevicePKID 7.
        /// </summary>
        public virtual Int64? DevicePKID
        {
            get
            {
                return _devicePKID;
            }
            set
            {
                // Setting the value it already holds returns here without clearing anything, so a
                // loaded Device is kept.
                if (_devicePKID != value)
                {
                    if (this.Device != null && this.Device.ID != value)
                    {
                        this.Device = null;
                    }

                    _devicePKID = value;
                }
            }
        }

        /// <summary>
        /// Follows the same key/navigation rule as DevicePKID, applied to Operator.
        /// </summary>
        public virtual Int64? OperatorPKID
        {
            get
            {
                return _operatorPKID;
            }
            set
            {
                if (_operatorPKID != value)
                {
                    if (this.Operator != null && this.Operator.ID != value)
                    {
                        this.Operator = null;
                    }

                    _operatorPKID = value;
                }
            }
        }

        /// <summary>
        /// A changed key drops a loaded Order whose ID differs; the same value again is a no-op.
        /// </summary>
        public virtual Int64? OrderPKID
        {
            get
            {
                return _orderPKID;
            }
            set
            {
                if (_orderPKID != value)
                {
                    if (this.Order != null && this.Order.ID != value)
                    {
                        this.Order = null;
                    }

                    _orderPKID = value;
                }
            }
        }

        public virtual String TransferMsg { get; set; }

        public virtual string LISID { get; set; }

        public virtual DateTimeOffset? MeasureEndTime { get; set; }

        public virtual Int64? DeviceModelPKID { get; set; }

        /// <summary>
        /// NotMapped keeps this computed value out of database mapping. It has no setter and is
        /// rebuilt from SampleID and QCLevel on every read.
        /// </summary>
        [NotMapped]
        public virtual string ControlLotNum
        {
            get
            {
                // If both parts are null, empty, whitespace-only or "n/a", the result is an empty
                // string. For example, SampleID "n/a" with QCLevel null returns "".
                if ((String.IsNullOrWhiteSpace(this.SampleID) || this.SampleID == this.na) && (String.IsNullOrWhiteSpace(this.QCLevel) || this.na == this.QCLevel))
                    return "";

                // If only SampleID is usable, SampleID "L42" with QCLevel null returns "QC" +
                // "L42" + "^", giving "QCL42^".
                if (!String.IsNullOrWhiteSpace(this.SampleID) && this.SampleID != this.na && (String.IsNullOrWhiteSpace(this.QCLevel) || this.QCLevel == this.na))
                    return "QC" + this.SampleID + "^";

                // If only QCLevel is usable, SampleID "  " with QCLevel "2" returns "QC^2".
                if ((String.IsNullOrWhiteSpace(this.SampleID) || this.SampleID == this.na) && !String.IsNullOrWhiteSpace(this.QCLevel) && this.QCLevel != this.na)
                    return "QC^" + this.QCLevel;

                // Reached only when both parts are usable: SampleID "L42" and QCLevel "2" give
                // "QCL42^2". Every non-empty result contains the caret separator.
                return "QC" + this.SampleID + "^" + this.QCLevel;
            }
        }

        /// <summary>
        /// Combined with SampleID in ControlLotNum, where "n/a" here counts as no level.
        /// </summary>
        public virtual String QCLevel { get; set; }


        /// <summary>
        /// Read-only and not virtual. It reads through CartridgeLot, so it is null whenever that
        /// navigation is not loaded, even if CartridgeLotPKID holds a value.
        /// </summary>
        public DateTimeOffset? ReagentExpirationDate
        {
            get
            {
                // default(DateTimeOffset?) is null, so the lot's ExpirationDate is returned only
                // when the CartridgeLot object is present.
                return this.CartridgeLot == null ? default(DateTimeOffset?) : this.CartridgeLot.ExpirationDate;
            }
        }

        public virtual String SimulatorID { get; set; }

        public virtual String TestLocation { get; set; }

        /// <summary>
        /// Same key rule for Patient. The patient name, ID, DOB and sex strings stored directly on
        /// this record are not refreshed when this key changes.
        /// </summary>
        public virtual Int64? PatientPKID
        {
            get
            {
                return _patientPKID;
            }
            set
            {
                if (_patientPKID != value)
                {
                    if (this.Patient != null && this.Patient.ID != value)
                    {
                        this.Patient = null;
                    }

                    _patientPKID = value;
                }
            }
        }

        /// <summary>
        /// Non-nullable test type key, so a new record holds 0 until set. A change clears a loaded
        /// TestType whose ID differs.
        /// </summary>
        public virtual Int64 TestTypePKID
        {
            get
            {
                return _testTypePKID;
            }
            set
            {
                if (_testTypePKID != value)
                {
                    if (this.TestType != null && this.TestType.ID != value)
                    {
                        this.TestType = null;
                    }

                    _testTypePKID = value;
                }
            }
        }

        public virtual DateTimeOffset? CreateTime { get; set; }

        #region ADD properties.
        public virtual string FlagType { get; set; }

        /// <summary>
        /// Reads and writes _RoleCode, which starts as the OBS role code name; any string,
        /// including null, is stored as given.
        /// </summary>
        public virtual String TrainingMode
        {
            get
            {
                return _RoleCode;
            }
            set
            {
                _RoleCode = value;
            }
        }

        public virtual string HeightUnit { get; set; }

        public virtual string WeightUnit { get; set; }

        public virtual bool? OperatorCertified { get; set; }
        #endregion

        /// <summary>
        /// Protected, so only this class and its subclasses can set the method key. A change clears
        /// a loaded Method with a different ID.
        /// </summary>
        protected virtual Int64? MethodPKID
        {
            get
            {
                return _methodPKID;
            }
            set
            {
                if (_methodPKID != value)
                {
                    if (this.Method != null && this.Method.ID != value)
                    {
                        this.Method = null;
                    }

                    _methodPKID = value;
                }
            }
        }

        /// <summary>
        /// Changing this key drops a loaded CartridgeLot with another ID. That in turn makes
        /// ReagentExpirationDate return null until a matching lot is assigned.
        /// </summary>
        public virtual Int64? CartridgeLotPKID
        {
            get
            {
                return _cartridgeLotPKID;
            }
            set
            {
                if (_cartridgeLotPKID != value)
                {
                    if (this.CartridgeLot != null && this.CartridgeLot.ID != value)
                    {
                        this.CartridgeLot = null;
                    }

                    _cartridgeLotPKID = value;
                }
            }
        }

        public virtual String CartridgeSerialsNum
        {
            get
            {
                return _CartridgeSerialsNum;
            }
            set
            {
                _CartridgeSerialsNum = value;
            }
        }

        #region COBAS INFORMATION
        public virtual String Weight
        {
            get
            {
                return _Weight;
            }
            set
            {
                _Weight = value;
            }
        }

        public virtual String Height
        {
            get
            {
                return _Height;
            }
            set
            {
                _Height = value;
            }
        }

        public virtual String OriginalPatientID
        {
            get
            {
                return _OriginalPatientID;
            }
            set
            {
                _OriginalPatientID = value;
            }
        }

        /// <summary>
        /// Plain store next to OriginalPatientID; neither is changed by assigning PatientPKID or
        /// Patient.
        /// </summary>
        public virtual String PatientID
        {
            get
            {
                return _PatientID;
            }
            set
            {
                _PatientID = value;
            }
        }

        public virtual String PatientDataInputType
        {
            get
            {
                return _PatientDataInputType;
            }
            set
            {
                _PatientDataInputType = value;
            }
        }

        public virtual bool? PatientIDVerified { get; set; }

        public virtual String OriginalOperatorID { get; set; }

        /// <summary>
        /// Nullable on the surface but backed by a plain bool, so reads always return true or
        /// false, starting with false.
        /// </summary>
        public virtual bool? UserRejected
        {
            get
            {
                return this._UserRejected;
            }
            set
            {
                // Assigning null is ignored and keeps the previous value, unlike Excluded, Failed
                // and HasAlert, which read value.Value.
                if (value.HasValue)
                {
                    this._UserRejected =
                        value.Value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Same key rule for CartridgeType. It is set separately from CartridgeLotPKID, and
        /// changing one does not change the other.
        /// </summary>
        public virtual Int64? CartridgeTypePKID
        {
            get
            {
                return _cartridgeTypePKID;
            }
            set
            {
                if (_cartridgeTypePKID != value)
                {
                    if (this.CartridgeType != null && this.CartridgeType.ID != value)
                    {
                        this.CartridgeType = null;
                    }

                    _cartridgeTypePKID = value;
                }
            }
        }

        /// <summary>
        /// Same key rule for Location. The TestLocation and PatientLocation strings are stored
        /// separately and are not derived from this key.
        /// </summary>
        public virtual Int64? LocationPKID
        {
            get
            {
                return _locationPKID;
            }
            set
            {
                if (_locationPKID != value)
                {
                    if (this.Location != null && this.Location.ID != value)
                    {
                        this.Location = null;
                    }

                    _locationPKID = value;
                }
            }
        }

        public virtual bool? InvalidOperator { get; set; }

        public virtual bool? ReagentExpired { get; set; }

        public virtual string Status { get; set; }

        public virtual string StatusDecision { get; set; }

        public virtual Int64? FacilityPKID { get; set; }

        public virtual Int64? DeptPKID { get; set; }


        /// <summary>
        /// An external indication for display as a location reference when to user to review the results.
        /// </summary>
        public virtual bool? HasAlert
        {
            get
            {
                return this._hasAlert;
            }
            // Reads value.Value, so assigning null throws InvalidOperationException; only true or
            // false can be stored.
            set
            {
                this._hasAlert =
                    value.Value;
            }
        }

        public virtual String PanelName { get; set; }

        /// <summary>
        /// Accepts any string. Only the initial value comes from TransferStatusFlag, and later
        /// writes are not compared with its member names.
        /// </summary>
        public virtual String TransferStatus
        {
            get
            {
                return this._TransferStatus;
            }
            set
            {
                this._TransferStatus =
                    value;
            }
        }

        /// <summary>
        /// Same key rule for LabelUI. Clearing LabelUI does not touch the TestRecordByLabelUIs
        /// collection.
        /// </summary>
        public virtual Int64? LabelUIPKID
        {
            get
            {
                return _labelUIPKID;
            }
            set
            {
                if (_labelUIPKID != value)
                {
                    if (this.LabelUI != null && this.LabelUI.ID != value)
                    {
                        this.LabelUI = null;
                    }

                    _labelUIPKID = value;
                }
            }
        }

        public virtual bool? Reviewed { get; set; }

        public virtual DateTimeOffset? TransferTime { get; set; }

        public virtual string Comment { get; set; }

        public virtual String RecordKey
        {
            get
            {
                return this._RecordKey;
            }
            set
            {
                this._RecordKey =
                    value;
            }
        }

        public virtual String OperatorDataInputType
        {
            get
            {
                return this._OperatorDataInputType;
            }
            set
            {
                this._OperatorDataInputType =
                    value;
            }
        }

        public virtual String PatientFN
        {
            get
            {
                return this._PatientFN;
            }
            set
            {
                this._PatientFN =
                    value;
            }
        }

        public virtual String PatientMN
        {
            get
            {
                return this._PatientMN;
            }
            set
            {
                this._PatientMN =
                    value;
            }
        }

        public virtual String PatientLN
        {
            get
            {
                return this._PatientLN;
            }
            set
            {
                this._PatientLN =
                    value;
            }
        }

        /// <summary>
        /// Not virtual, unlike most properties here, and typed as the AnalyteEncodingType enum
        /// rather than a string.
        /// </summary>
        public AnalyteEncodingType EncodingType
        {
            get
            {
                return this._EncodingType;
            }
            set
            {
                this._EncodingType =
                    value;
            }
        }

        /// <summary>
        /// Backed by a plain bool, so reads never return null. Assigning null throws
        /// InvalidOperationException from value.Value.
        /// </summary>
        public virtual bool? Excluded
        {
            get
            {
                return this._Excluded;
            }
            set
            {
                this._Excluded =
                    value.Value;
            }
        }

        /// <summary>
        /// Behaves like Excluded: false by default, never null when read, and a null assignment
        /// throws.
        /// </summary>
        public virtual bool? Failed
        {
            get
            {
                return this._Failed;
            }
            set
            {
                this._Failed =
                    value.Value;
            }
        }

        /// <summary>
        /// ControlLotNum reads this value, treating null, whitespace-only or exactly "n/a" as
        /// absent.
        /// </summary>
        public virtual String SampleID
        {
            get
            {
                return this._SampleID;
            }
            set
            {
                this._SampleID =
                    value;
            }
        }

        public virtual String SampleOrigin { get; set; }

        public virtual String OrderNumber
        {
            get
            {
                return this._OrderNumber;
            }
            set
            {
                this._OrderNumber =
                    value;
            }
        }

        public virtual String ConfigProfileName { get; set; }

        public virtual String SpecimenType
        {
            get
            {
                return this._SpecimenType;
            }
            set
            {
                this._SpecimenType =
                    value;
            }
        }

        /// <summary>
        /// Protected like MethodPKID. A change clears a loaded SimulationType whose ID differs.
        /// </summary>
        protected virtual Int64? SimulationTypePKID
        {
            get
            {
                return _simulationTypePKID;
            }
            set
            {
                if (_simulationTypePKID != value)
                {
                    if (this.SimulationType != null && this.SimulationType.ID != value)
                    {
                        this.SimulationType = null;
                    }

                    _simulationTypePKID = value;
                }
            }
        }

        public virtual bool? Repeat { get; set; }

        /// <summary>
        /// Stored on its own rather than built from PatientFN, PatientMN and PatientLN, so setting
        /// those leaves this value unchanged.
        /// </summary>
        public virtual string PatientFullName
        {
            get
            {
                return this._PatientFullName;
            }
            set
            {
                this._PatientFullName =
                    value;
            }
        }

        public virtual bool? ReagentValidated { get; set; }

        /// <summary>
        /// Non-nullable and false by default, while the neighbouring ReagentValidated is bool? and
        /// can be null. The two are set independently.
        /// </summary>
        public virtual bool ReagentScanned
        {
            get
            {
                return this._ReagentScanned;
            }
            set
            {
                this._ReagentScanned =
                    value;
            }
        }

        public virtual bool TestSubjectIDScanned
        {
            get
            {
                return this._TestSubjectIDScanned;
            }
            set
            {
                this._TestSubjectIDScanned =
                    value;
            }
        }

        public virtual DateTimeOffset? LISAckTime { get; set; }

        /// <summary>
        /// Plain bool, so a record that never sets it reads false, the same as an explicit
        /// out-of-range result.
        /// </summary>
        public virtual Boolean MeterTempInRange
        {
            get
            {
                return this._MeterTempInRange;
            }
            set
            {
                this._MeterTempInRange =
                    value;
            }
        }

        public virtual Boolean StripTempInRange
        {
            get
            {
                return this._StripTempInRange;
            }
            set
            {
                this._StripTempInRange =
                    value;
            }
        }



        /// <summary>
        /// Patient date of birth. Used as an alternate method for determining patient age.
        /// </summary>
        public virtual DateTime? PatientDOB
        {
            get
            {
                return this._PatientDOB;
            }
            set
            {
                // Stored as given; Age and AgeUnit are not recalculated when the date of birth
                // changes.
                this._PatientDOB =
                    value;
            }
        }

        public virtual bool? HasStarCode { get; set; }

        /// <summary>
        /// An integer value from -1 to 255 to represent the age (Unit: Day, Month, Year).
        /// -1 => Neonate
        /// </summary>
        public virtual Int16? Age
        {
            get
            {
                return this._Age;
            }
            // Stores any Int16 exactly as given; this setter applies no range check.
            set
            {
                this._Age =
                    value;
            }
        }

        public virtual String AgeUnit { get; set; }
        public virtual String PatientLocation { get; set; }
        /// <summary>
        /// A plain bool that defaults to false, kept separate from the nullable Repeat flag.
        /// </summary>
        public virtual bool RepeatInGracePeriod
        {
            get
            {
                return _RepeatInGracePeriod;
            }
            set
            {
                this._RepeatInGracePeriod =
                    value;
            }
        }

        public virtual String PatientGender { get; set; }

        /// <summary>
        /// Stored separately from PatientGender; setting one does not affect the other.
        /// </summary>
        public virtual String PatientSex
        {
            get
            {
                return this._PatientSex;
            }
            set
            {
                this._PatientSex =
                    value;
            }
        }

        /// <summary>
        /// Same key rule for QCFileDef: a changed key drops a loaded QCFileDef whose ID differs.
        /// </summary>
        public virtual Int64? QCFileDefPKID
        {
            get
            {
                return _qCFileDefPKID;
            }
            set
            {
                if (_qCFileDefPKID != value)
                {
                    if (this.QCFileDef != null && this.QCFileDef.ID != value)
                    {
                        this.QCFileDef = null;
                    }

                    _qCFileDefPKID = value;
                }
            }
        }

        public virtual String FacilityLocation4LIS { get; set; }

        public virtual String TestLocation4LIS { get; set; }

        /// <summary>
        /// Stores the reference only when it is a different instance, and DevicePKID is left as it
        /// was. After assigning a Device with ID 9, the key may still hold an older value until it
        /// is set too.
        /// </summary>
        public virtual DeviceDO Device
        {
            get
            {
                return _device;
            }
            set
            {
                if (!Object.ReferenceEquals(_device, value))
                    _device = value;
            }
        }

        /// <summary>
        /// Collections are replaced by reference, not merged. The setter keeps whatever instance it
        /// is given, including null, and does not copy items.
        /// </summary>
        public virtual ICollection<ExceptionDO> Exceptions
        {
            get 
            { 
                return _exceptions;
            }
            set 
            {
                if (!Object.ReferenceEquals(_exceptions, value))
                {
                    _exceptions = value;
                }
            }
        }

        public virtual ICollection<ExtraItemDO> ExtraItems
        {
            get 
            { 
                return _extraItems;
            }
            set 
            {
                if (!Object.ReferenceEquals(_extraItems, value))
                {
                    _extraItems = value;
                }
            }
        }

        /// <summary>
        /// Same reference-only rule as Device; PatientPKID is not updated from the assigned object.
        /// </summary>
        public virtual PatientDO Patient
        {
            get
            {
                return _patient;
            }
            set
            {
                if (!Object.ReferenceEquals(_patient, value))
                    _patient = value;
            }
        }

        public virtual ICollection<QCRecordDO> QCRecords
        {
            get 
            { 
                return _qCRecords;
            }
            set 
            {
                if (!Object.ReferenceEquals(_qCRecords, value))
                {
                    _qCRecords = value;
                }
            }
        }

        public virtual ICollection<RecordTransferDO> RecordTransfers
        {
            get 
            { 
                return _recordTransfers;
            }
            set 
            {
                if (!Object.ReferenceEquals(_recordTransfers, value))
                {
                    _recordTransfers = value;
                }
            }
        }

        /// <summary>
        /// Reference-only; TestTypePKID keeps its own value, which is 0 on a new record.
        /// </summary>
        public virtual TestTypeDO TestType
        {
            get
            {
                return _testType;
            }
            set
            {
                if (!Object.ReferenceEquals(_testType, value))
                    _testType = value;
            }
        }

        /// <summary>
        /// Kept apart from TestRecordFlagsReference; replacing one collection leaves the other
        /// untouched.
        /// </summary>
        public virtual ICollection<TestRecordFlagDO> TestRecordFlags
        {
            get 
            { 
                return _testRecordFlags;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testRecordFlags, value))
                {
                    _testRecordFlags = value;
                }
            }
        }

        public virtual ICollection<TestRecordStatusDO> TestRecordStatus
        {
            get 
            { 
                return _testRecordStatus;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testRecordStatus, value))
                {
                    _testRecordStatus = value;
                }
            }
        }

        /// <summary>
        /// Starts null because no collection is created by default, so callers must assign one
        /// before adding items.
        /// </summary>
        public virtual ICollection<TestItemDO> TestItems
        {
            get 
            { 
                return _testItems;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testItems, value))
                {
                    _testItems = value;
                }
            }
        }

        public virtual ICollection<TestAnnotationDO> TestAnnotations
        {
            get 
            { 
                return _testAnnotations;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testAnnotations, value))
                {
                    _testAnnotations = value;
                }
            }
        }

        public virtual MethodDO Method
        {
            get
            {
                return _method;
            }
            set
            {
                if (!Object.ReferenceEquals(_method, value))
                    _method = value;
            }
        }

        /// <summary>
        /// Unlike most navigations here, Cartridge has no paired key property in this class, and
        /// CartridgeSerialsNum is a separate string.
        /// </summary>
        public virtual CartridgeDO Cartridge
        {
            get
            {
                return _cartridge;
            }
            set
            {
                if (!Object.ReferenceEquals(_cartridge, value))
                    _cartridge = value;
            }
        }

        /// <summary>
        /// Assigning a lot here makes ReagentExpirationDate read its ExpirationDate. This setter
        /// does not change CartridgeLotPKID.
        /// </summary>
        public virtual CartridgeLotDO CartridgeLot
        {
            get
            {
                return _cartridgeLot;
            }
            set
            {
                if (!Object.ReferenceEquals(_cartridgeLot, value))
                    _cartridgeLot = value;
            }
        }

        public virtual OrderDO Order
        {
            get
            {
                return _order;
            }
            set
            {
                if (!Object.ReferenceEquals(_order, value))
                    _order = value;
            }
        }

        public virtual CartridgeTypeDO CartridgeType
        {
            get
            {
                return _cartridgeType;
            }
            set
            {
                if (!Object.ReferenceEquals(_cartridgeType, value))
                    _cartridgeType = value;
            }
        }

        public virtual LocationDO Location
        {
            get
            {
                return _location;
            }
            set
            {
                if (!Object.ReferenceEquals(_location, value))
                    _location = value;
            }
        }

        public virtual ICollection<TestRecordHistoryDO> TestRecordHistories
        {
            get 
            { 
                return _testRecordHistories;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testRecordHistories, value))
                {
                    _testRecordHistories = value;
                }
            }
        }

        /// <summary>
        /// Reference-only; OperatorPKID stays as it was until set directly.
        /// </summary>
        public virtual OperatorDO Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                if (!Object.ReferenceEquals(_operator, value))
                    _operator = value;
            }
        }

        /// <summary>
        /// Second collection of TestRecordFlagDO. Those objects each carry both a TestRecord and a
        /// ReferenceTestRecord, and this collection is held apart from TestRecordFlags.
        /// </summary>
        public virtual ICollection<TestRecordFlagDO> TestRecordFlagsReference
        {
            get 
            { 
                return _testRecordFlagsReference;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testRecordFlagsReference, value))
                {
                    _testRecordFlagsReference = value;
                }
            }
        }

        public virtual ICollection<BDAlertDO> BDAlerts
        {
            get 
            { 
                return _bDAlerts;
            }
            set 
            {
                if (!Object.ReferenceEquals(_bDAlerts, value))
                {
                    _bDAlerts = value;
                }
            }
        }

        /// <summary>
        /// Public even though its key SimulationTypePKID is protected; assigning here does not
        /// change that key.
        /// </summary>
        public virtual SimulationTypeDO SimulationType
        {
            get
            {
                return _simulationType;
            }
            set
            {
                if (!Object.ReferenceEquals(_simulationType, value))
                    _simulationType = value;
            }
        }

        public virtual ICollection<TestRecordInfoDO> TestRecordInfoes
        {
            get 
            { 
                return _testRecordInfoes;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testRecordInfoes, value))
                {
                    _testRecordInfoes = value;
                }
            }
        }

        public virtual ICollection<TestRecordByLabelUIDO> TestRecordByLabelUIs
        {
            get 
            { 
                return _testRecordByLabelUIs;
            }
            set 
            {
                if (!Object.ReferenceEquals(_testRecordByLabelUIs, value))
                {
                    _testRecordByLabelUIs = value;
                }
            }
        }

        /// <summary>
        /// Kept separate from RepeatRecordRepeatSets; assigning one does not alter the other.
        /// </summary>
        public virtual ICollection<RepeatRecordSetDO> RepeatRecordOriginalSets
        {
            get 
            { 
                return _repeatRecordOriginalSets;
            }
            set 
            {
                if (!Object.ReferenceEquals(_repeatRecordOriginalSets, value))
                {
                    _repeatRecordOriginalSets = value;
                }
            }
        }

        public virtual ICollection<RepeatRecordSetDO> RepeatRecordRepeatSets
        {
            get 
            { 
                return _repeatRecordRepeatSets;
            }
            set 
            {
                if (!Object.ReferenceEquals(_repeatRecordRepeatSets, value))
                {
                    _repeatRecordRepeatSets = value;
                }
            }
        }

        public virtual ICollection<CriticalNotificationDO> CriticalNotifications
        {
            get 
            { 
                return _criticalNotifications;
            }
            set 
            {
                if (!Object.ReferenceEquals(_criticalNotifications, value))
                {
                    _criticalNotifications = value;
                }
            }
        }

        public virtual QCFileDefDO QCFileDef
        {
            get
            {
                return _qCFileDef;
            }
            set
            {
                if (!Object.ReferenceEquals(_qCFileDef, value))
                    _qCFileDef = value;
            }
        }

        public virtual LabelUIDO LabelUI
        {
            get
            {
                return _labelUI;
            }
            set
            {
                if (!Object.ReferenceEquals(_labelUI, value))
                    _labelUI = value;
            }
        }

        /// <summary>
        /// Like the other collections, it starts null and is replaced only by reference.
        /// </summary>
        public virtual ICollection<InternalSim4DFDO> InternalSim4DFs
        {
            get 
            { 
                return _internalSim4DFs;
            }
            set 
            {
                if (!Object.ReferenceEquals(_internalSim4DFs, value))
                {
                    _internalSim4DFs = value;
                }
            }
        }

        #endregion
    }
}

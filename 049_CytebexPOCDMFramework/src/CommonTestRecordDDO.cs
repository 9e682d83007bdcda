/*
 * Wraps one test record whose values mostly live in a private SuperSetTestRecordDDO created in the
 * constructor. Most properties are virtual pass-throughs that read and write that shared object,
 * so a value set through this class is the same value seen through SuperSetTestRecord, and the
 * reverse. A smaller set of members is kept on this instance only: the cartridge type and lot
 * keys, location, device and test type keys, transfer status, order number and the child lists.
 * Code that copies or serializes only the shared object therefore carries the forwarded values but
 * not these local ones.
 */
using System;
using System.Collections.Generic;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// test record domain object
    /// </summary>
    public class CommonTestRecordDDO : BaseDO
    {
        /// <summary>
        /// The contras constructor to assign the SuperSetTestRecordDDO object to the current instance.
        /// </summary>
        public CommonTestRecordDDO()
        {
            // Creating the shared object here lets every forwarding accessor dereference it
            // directly; without it, the first get or set of any forwarded property would throw a
            // NullReferenceException.
            _SuperSetRecord = new SuperSetTestRecordDDO();
        }
        /// <summary>
        /// Single backing store for all forwarded values; no code here reassigns it after
        /// construction.
        /// </summary>
        private SuperSetTestRecordDDO _SuperSetRecord;

        /// <summary>
        /// the SuperSetTestRecordDDO objet related to this instance.
        /// </summary>
        public SuperSetTestRecordDDO SuperSetTestRecord
        {
            // No setter, so callers cannot swap the backing object, but they can still change its
            // members, and those changes show through this record's properties.
            get { return _SuperSetRecord; }
        }

        #region Cartridge type and cartridge lot--if need to changed, please checking deserialize code

        /// <summary>
        /// CartridgeTypePKID
        /// </summary>
        public virtual long CartridgeTypePKID { get; set; }

        #endregion

        /// <summary>
        /// operator certify, true or false
        /// </summary>
        public virtual Nullable<bool> OperatorCertified
        {
            // Reads and writes through the public property, which returns the same instance as the
            // field, so it behaves exactly like the field-based accessors; null passes through
            // both ways.
            get { return this.SuperSetTestRecord.OperatorCertified; }
            set { this.SuperSetTestRecord.OperatorCertified = value; }
        }

        /// <summary>
        /// invalid operator
        /// </summary>
        public virtual Nullable<int> InvalidOperator
        {
            // Nullable int forwarded as is; no range check is applied here.
            get { return this.SuperSetTestRecord.InvalidOperator; }
            set { this.SuperSetTestRecord.InvalidOperator = value; }
        }

        /// <summary>
        /// location, actually wrap by deviceLocation
        /// </summary>
        public virtual string Location
        {
            // Kept as a plain string in the shared object; nothing in this class ties it to
            // DeviceLocationPKID.
            get { return _SuperSetRecord.Location; }
            set { _SuperSetRecord.Location = value; }
        }

        /// <summary>
        /// TestTypeLabel
        /// </summary>
        public virtual string TestTypeLabel
        {
            // Shares storage with TestTypLabel further down: setting TestTypeLabel to "A" makes
            // TestTypLabel return "A" too.
            get { return _SuperSetRecord.TestTypeLabel; }
            set { _SuperSetRecord.TestTypeLabel = value; }
        }

        #region Senior
        /// <summary>
        /// FacilityPKID
        /// </summary>
        public virtual long FacilityPKID
        {
            // Non-nullable long in the shared object, unlike LocationPKID and DevicePKID, which
            // are nullable and stored on this instance.
            get { return _SuperSetRecord.FacilityPKID; }
            set { _SuperSetRecord.FacilityPKID = value; }
        }

        /// <summary>
        /// DeptPKID
        /// </summary>
        public virtual long DeptPKID
        {
            // Department key, forwarded without conversion.
            get { return _SuperSetRecord.DeptPKID; }
            set { _SuperSetRecord.DeptPKID = value; }
        }

        /// <summary>
        /// Comment
        /// </summary>
        public virtual string Comment
        {
            // Comment text lives in the shared object, so it travels with that object when it is
            // passed on alone.
            get { return _SuperSetRecord.Comment; }
            set { _SuperSetRecord.Comment = value; }
        }

        /// <summary>
        /// PhysicalLocation
        /// </summary>
        public virtual string PhysicalLocation
        {
            // Separate from Location; both are forwarded independently and neither is derived from
            // the other.
            get { return _SuperSetRecord.PhysicalLocation; }
            set { _SuperSetRecord.PhysicalLocation = value; }
        }
        /// <summary>
        /// SpecimenType.
        /// </summary>
        public virtual string SampleType 
        {
            // Exposed as SampleType and stored under the same name in the shared object.
            get { return _SuperSetRecord.SampleType; }
            set { _SuperSetRecord.SampleType = value; }
        }
        /// <summary>
        /// SampleID
        /// </summary>
        public virtual string SampleID 
        {
            // Sample identifier, forwarded unchanged.
            get { return _SuperSetRecord.SampleID; }
            set { _SuperSetRecord.SampleID = value; }
        }
        /// <summary>
        /// CartridgeExpiredDate
        /// </summary>
        public virtual Nullable<DateTime> CartridgeExpiredDate
        {
            // Uses DateTime rather than DateTimeOffset, unlike TestTime and CreateTime, and no
            // conversion happens in this accessor.
            get { return this.SuperSetTestRecord.CartridgeExpiredDate; }
            set { this.SuperSetTestRecord.CartridgeExpiredDate = value; }
        }

        /// <summary>
        /// RMTempExpiredDate
        /// </summary>
        public virtual Nullable<DateTime> RMTempExpiredDate
        {
            // Same DateTime pass-through as the cartridge expiry above.
            get { return this.SuperSetTestRecord.RMTempExpiredDate; }
            set { this.SuperSetTestRecord.RMTempExpiredDate = value; }
        }

        /// <summary>
        /// SerialID
        /// </summary>
        public virtual string SerialID
        {
            // Serial identifier, forwarded unchanged.
            get { return _SuperSetRecord.SerialID; }
            set { _SuperSetRecord.SerialID = value; }
        }

        /// <summary>
        /// testTime
        /// </summary>
        public virtual Nullable<DateTimeOffset> TestTime
        {
            // DateTimeOffset, so the offset the shared object holds is kept as is.
            get { return _SuperSetRecord.TestTime; }
            set { _SuperSetRecord.TestTime = value; }
        }
        /// <summary>
        /// createTime
        /// </summary>
        public virtual Nullable<DateTimeOffset> CreateTime
        {
            // Creation time is held in the shared object next to TestTime, not on this instance.
            get { return _SuperSetRecord.CreateTime; }
            set { _SuperSetRecord.CreateTime = value; }
        }

        /// <summary>
        /// operator name
        /// </summary>
        public virtual string OperatorName
        {
            // Stored separately from OperatorFN and OperatorLN; this accessor does not build it
            // from them.
            get { return _SuperSetRecord.OperatorName; }
            set { _SuperSetRecord.OperatorName = value; }
        }

        #endregion

        #region Devices

        /// <summary>
        /// DeviceModelName
        /// </summary>
        public virtual string DeviceModelName
        {
            // Getter reads the field and setter goes through the property, but both reach the same
            // instance because the property returns the field.
            get { return _SuperSetRecord.DeviceModelName; }
            set { this.SuperSetTestRecord.DeviceModelName = value; }
        }

        /// <summary>
        ///  DeviceModelDescription
        /// </summary>
        public virtual string DeviceModelDescription
        {
            // Same mixed field and property access as DeviceModelName, with the same effect.
            get { return _SuperSetRecord.DeviceModelDescription; }
            set { this.SuperSetTestRecord.DeviceModelDescription = value; }
        }

        /// <summary>
        /// DeviceLocationPKID
        /// </summary>
        public virtual long DeviceLocationPKID
        {
            // Non-nullable long forwarded; it is a separate value from the Location string.
            get { return _SuperSetRecord.DeviceLocationPKID; }
            set { this.SuperSetTestRecord.DeviceLocationPKID = value; }
        }

        /// <summary>
        /// DeviceComputerName
        /// </summary>
        public virtual string DeviceComputerName
        {
            // Computer name of the device, forwarded through the shared object.
            get { return _SuperSetRecord.DeviceComputerName; }
            set { this.SuperSetTestRecord.DeviceComputerName = value; }
        }

        /// <summary>
        /// DeviceName
        /// </summary>
        public virtual string DeviceName
        {
            // Device name, read and written on the field directly.
            get { return _SuperSetRecord.DeviceName; }
            set { _SuperSetRecord.DeviceName = value; }
        }

        #endregion

        #region Cartridge Lot

        /// <summary>
        /// CartridgeLotNum
        /// </summary>
        public virtual string CartridgeLotNum
        {
            // Lot number is forwarded, while CartridgeLotPKID below is stored on this instance, so
            // the shared object alone has the number but not the key.
            get { return _SuperSetRecord.CartridgeLotNum; }
            set { _SuperSetRecord.CartridgeLotNum = value; }
        }

        /// <summary>
        /// cartridgeLot's PKID
        /// </summary>
        public virtual long CartridgeLotPKID { get; set; }

        /// <summary>
        /// the cartridgeType name.
        /// </summary>
        public virtual string CartridgeTypeName
        {
            // Type name is forwarded, while CartridgeTypePKID and CartridgeTypeNameLocalizeable
            // stay on this instance.
            get { return _SuperSetRecord.CartridgeTypeName; }
            set { _SuperSetRecord.CartridgeTypeName = value; }
        }

        /// <summary>
        /// Whether the cartridge type's name could be localize
        /// </summary>
        public virtual Nullable<bool> CartridgeTypeNameLocalizeable { get; set; }

        #endregion

        #region Operator
        /// <summary>
        /// FirstName
        /// </summary>
        public virtual string OperatorFN
        {
            // Operator first name, forwarded.
            get { return _SuperSetRecord.OperatorFN; }
            set { _SuperSetRecord.OperatorFN = value; }
        }

        /// <summary>
        /// LastName
        /// </summary>
        public virtual string OperatorLN
        {
            // Operator last name, forwarded.
            get { return _SuperSetRecord.OperatorLN; }
            set { _SuperSetRecord.OperatorLN = value; }
        }

        /// <summary>
        /// OperatorPKID
        /// </summary>
        public virtual Nullable<long> OperatorPKID
        {
            // Nullable operator key, forwarded; null passes through.
            get { return _SuperSetRecord.OperatorPKID; }
            set { _SuperSetRecord.OperatorPKID = value; }
        }

        /// <summary>
        /// OperatorHomeLocationName
        /// </summary>
        public virtual Nullable<long> OperatorHomeLocationPKID
        {
            // Despite the summary, this is a nullable long key, not a name.
            get { return _SuperSetRecord.OperatorHomeLocationPKID; }
            set { _SuperSetRecord.OperatorHomeLocationPKID = value; }
        }
        #endregion

        #region QCC
        /// <summary>
        /// QCCCode
        /// </summary>
        public virtual string QCCCode
        {
            // QC code, forwarded.
            get { return _SuperSetRecord.QCCCode; }
            set { _SuperSetRecord.QCCCode = value; }
        }
        /// <summary>
        /// QC sample code type
        /// </summary>
        public virtual string QCCCodeTypeKey
        {
            // Key of the QC code type; its display label is a separate value below.
            get { return _SuperSetRecord.QCCCodeTypeKey; }
            set { _SuperSetRecord.QCCCodeTypeKey = value; }
        }
        /// <summary>
        /// QCCCodeTypeLabel
        /// </summary>
        public virtual string QCCCodeTypeLabel
        {
            // Label for the QC code type, stored apart from its key.
            get { return _SuperSetRecord.QCCCodeTypeLabel; }
            set { _SuperSetRecord.QCCCodeTypeLabel = value; }
        }
        /// <summary>
        /// QCCDescription
        /// </summary>
        public virtual string QCCDescription
        {
            // QC description, forwarded.
            get { return _SuperSetRecord.QCCDescription; }
            set { _SuperSetRecord.QCCDescription = value; }
        }
        #endregion
        /// <summary>
        /// LocationPKID
        /// </summary>
        public virtual Nullable<long> LocationPKID { get; set; }

        /// <summary>
        /// DevicePKID
        /// </summary>
        public virtual Nullable<long> DevicePKID { get; set; }

        /// <summary>
        /// DeviceModelPKID
        /// </summary>
        public virtual long DeviceModelPKID
        {
            // Forwarded, while the nullable LocationPKID and DevicePKID above are kept on this
            // instance.
            get { return _SuperSetRecord.DeviceModelPKID; }
            set { _SuperSetRecord.DeviceModelPKID = value; }
        }

        #region TestType Related
        /// <summary>
        /// TestTypePKID
        /// </summary>
        public virtual Nullable<long> TestTypePKID { get; set; }

        /// <summary>
        /// TestTypeName
        /// </summary>
        public virtual string TestTypeName
        {
            // Test type name is forwarded, while TestTypePKID stays on this instance.
            get { return _SuperSetRecord.TestTypeName; }
            set { _SuperSetRecord.TestTypeName = value; }
        }

        /// <summary>
        /// test type's label
        /// </summary>
        public virtual string TestTypLabel
        {
            // Second name for TestTypeLabel: it reads and writes the same shared member, so the
            // two properties always agree.
            get { return _SuperSetRecord.TestTypeLabel; }
            set { _SuperSetRecord.TestTypeLabel = value; }
        }
        #endregion

        /// <summary>
        /// OperatorID
        /// </summary>
        public virtual string OperatorID
        {
            // Operator ID string, forwarded.
            get { return _SuperSetRecord.OperatorID; }
            set { _SuperSetRecord.OperatorID = value; }
        }

        /// <summary>
        /// OperatorInputType
        /// </summary>
        public virtual string OperatorDataInputType
        {
            // Goes through the public property; same shared instance as the field.
            get { return this.SuperSetTestRecord.OperatorDataInputType; }
            set { this.SuperSetTestRecord.OperatorDataInputType = value; }
        }

        /// <summary>
        /// ReagentValidated
        /// </summary>
        public virtual Nullable<int> ReagentValidated
        {
            // Nullable int, so it can hold a state besides true or false, unlike ReagentScanned.
            get { return _SuperSetRecord.ReagentValidated; }
            set { _SuperSetRecord.ReagentValidated = value; }
        }

        /// <summary>
        /// ReagentScanned
        /// </summary>
        public virtual bool ReagentScanned
        {
            // Plain bool with no null state, forwarded.
            get { return _SuperSetRecord.ReagentScanned; }
            set { _SuperSetRecord.ReagentScanned = value; }
        }

        /// <summary>
        /// PatientIDVerified
        /// </summary>
        public virtual Nullable<int> PatientIDVerified
        {
            // Nullable int, passed through without mapping.
            get { return _SuperSetRecord.PatientIDVerified; }
            set { _SuperSetRecord.PatientIDVerified = value; }
        }

        /// <summary>
        /// TestSubjectIDScanned
        /// </summary>
        public virtual bool TestSubjectIDScanned
        {
            // Plain bool, forwarded.
            get { return _SuperSetRecord.TestSubjectIDScanned; }
            set { _SuperSetRecord.TestSubjectIDScanned = value; }
        }

        /// <summary>
        /// MeterTempInRange
        /// </summary>
        public virtual bool MeterTempInRange
        {
            // Meter temperature flag, forwarded as a bool.
            get { return _SuperSetRecord.MeterTempInRange; }
            set { _SuperSetRecord.MeterTempInRange = value; }
        }

        /// <summary>
        /// StripTempInRange
        /// </summary>
        public virtual bool StripTempInRange
        {
            // Strip temperature flag, forwarded as a bool.
            get { return _SuperSetRecord.StripTempInRange; }
            set { _SuperSetRecord.StripTempInRange = value; }
        }

        /// <summary>
        /// the configuration profile name when doing the test
        /// </summary>
        public virtual string ConfigProfileName
        {
            // Profile name goes through the public property to the shared object.
            get { return this.SuperSetTestRecord.ConfigProfileName; }
            set { this.SuperSetTestRecord.ConfigProfileName = value; }
        }

        #region TestRecord related
        /// <summary>
        /// RecordKey
        /// </summary>
        public virtual string RecordKey
        {
            // Record key, stored in the shared object.
            get { return _SuperSetRecord.RecordKey; }
            set { _SuperSetRecord.RecordKey = value; }
        }

        /// <summary>
        /// StatusDecision
        /// </summary>
        public virtual string StatusDecision
        {
            // Forwarded; TransferStatus and OrderNumber after it are local, and the lists below
            // start null because the constructor creates none of them.
            get { return _SuperSetRecord.StatusDecision; }
            set { _SuperSetRecord.StatusDecision = value; }
        }

        /// <summary>
        /// TransferStatus
        /// </summary>
        public virtual string TransferStatus { get; set; }

        /// <summary>
        /// OrderNumber
        /// </summary>
        public virtual string OrderNumber { get; set; }

        /// <summary>
        /// setter item list.
        /// </summary>
        public List<TestItemDDO> TestItems { get; set; }

        /// <summary>
        /// ExtraItems
        /// </summary>
        public List<ExtraItemDDO> ExtraItems { get; set; }

        /// <summary>
        /// setter title list.
        /// </summary>
        public List<TestAnnotationDDO> TestAnnotations { get; set; }

        /// <summary>
        /// setter flag t.
        /// </summary>
        public List<TestRecordFlagDDO> TestRecordFlags { get; set; }

        /// <summary>
        /// MeterAudit
        /// </summary>
        public List<AuditTrailDDO> AuditTrails { get; set; }

        #endregion

        /// <summary>
        /// HasAlert
        /// </summary>
        public bool HasAlert { get; set; }

        #region Deprecated

        /// <summary>
        /// Deprecated, will remvoe after protocol remove CriticalNote's logic.
        /// </summary>
        public CriticalNoteDDO CriticalNote { get; set; }

        /// <summary>
        /// Deprecated, will remvoe after protocol remove Sim4DF.
        /// </summary>
        public List<InternalSim4DFDDO> InternalSimulators { get; set; }

        /// <summary>
        /// Deprecated,RepeatRecordSets
        /// </summary>
        public List<TestRecordDDO> RepeatRecordSet { get; set; }
        #endregion
    }
}

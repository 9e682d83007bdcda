/*
 * Holds one analyte result within a test record: measured and reported quantity and quality
 * values, units, special values, interpretation, reference limits, status fields, IntQCL1Status to
 * IntQCL3Status and notes, plus flags, images, replicas and note entries. The analyte and
 * test-record keys are public non-nullable longs paired with loaded objects. Changing a key to one
 * that differs from the loaded object's ID clears that object, while setting an object leaves its
 * key unchanged. Interpretation and NormalRange reshape stored text on read. Under
 * DataContractSerializer only members marked DataMember are written, so the keys, reference
 * limits, images and replicas are left out.
 */
namespace Cytebex.POC.Framework
{
using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
using System.Xml.Serialization;

[DataContract]
    public class TestItemDO : BaseDO
    {
        /// <summary>
        /// The key is non-nullable, so it reads 0 until set, and assigning 0 to a fresh item counts
        /// as no change and does nothing.
        /// </summary>
        public virtual long AnalytePKID {
            get
            {
                return _analytePKID;
            }
            set
            {
                if (_analytePKID != value)
                {
                    if (this.Analyte != null && this.Analyte.ID != value)
                    {
                        this.Analyte = null;
                    }
                    _analytePKID = value;
                }
            }
        }
        private long _analytePKID;

        /// <summary>
        /// Reads Name from the loaded Analyte with no null check, so Analyte must be set before
        /// this is read. It has no setter and follows any change to Analyte.
        /// </summary>
        public string AnalyteName
        {
            get
            {
                return this.Analyte.Name;
            }
        }

        /// <summary>
        /// Like AnalytePKID, this key reads 0 until set and clears a loaded TestRecord whose ID
        /// differs from the new value.
        /// </summary>
        public virtual long TestRecordPKID {
            get
            {
                return _testRecordPKID;
            }
            set
            {
                if (_testRecordPKID != value)
                {
                    if (TestRecord != null && TestRecord.ID != value)
                    {
                        TestRecord = null;
                    }
                    _testRecordPKID = value;
                }
            }
        }
        private long _testRecordPKID;
        [DataMember]
        public virtual Nullable<decimal> QuantityValue {
            get;
            set;
        }
        [DataMember]
        public virtual Nullable<decimal> ReportedQuantityValue {
            get;
            set;
        }

        /// <summary>
        /// The backing value starts empty, and "N" is the value the getter treats as no
        /// interpretation.
        /// </summary>
        private string _Interpretation = "";
        private string _DefaultInterpretation = "N";
        /// <summary>
        /// The getter hides "N" and blank text: set "H" and it returns "H"; set "N", null or "  "
        /// and it returns an empty string. The setter stores whatever it gets, so the stored text
        /// may differ from what is read back.
        /// </summary>
        public virtual string Interpretation
        {
            get
            {
                return
                    (_Interpretation != _DefaultInterpretation &&
                    !string.IsNullOrWhiteSpace(_Interpretation)) ?
                       _Interpretation : "";
            }

            set
            {
                _Interpretation = value;
            }
        }
        public virtual string DisplayName {
            get;
            set;
        }
        [DataMember]
        public virtual string QualityValue {
            get;
            set;
        }
        [DataMember]
        public virtual string ReportedQualityValue {
            get;
            set;
        }
        public virtual string MethodCode {
            get;
            set;
        }
        [DataMember]
        public virtual string SpecialValue {
            get;
            set;
        }
        public virtual Nullable<System.DateTimeOffset> CreateTime {
            get;
            set;
        }
        [DataMember]
        public virtual string UnitLabel {
            get;
            set;
        }
        [DataMember]
        public virtual string ReportedUnitLabel {
            get;
            set;
        }
        [DataMember]
        public virtual string SpecialValueType {
            get;
            set;
        }
        public virtual Nullable<bool> IsRequested {
            get;
            set;
        }
        [DataMember]
        public virtual string AppliedAnalyteRangeLimit {
            get;
            set;
        }
        [DataMember]
        public virtual string Status {
            get;
            set;
        }
        [DataMember]
        public virtual string InterpretationCode {
            get;
            set;
        }
        /// <summary>
        /// Reference limits are kept as text, so no numeric order between low and high is checked.
        /// </summary>
        public virtual string RefLow {
            get;
            set;
        }
        /// <summary>
        /// Built from RefLow and RefHigh on each read and never stored. If both are null or empty,
        /// the result is an empty string. Otherwise the two are joined by a hyphen, a missing side
        /// is shown empty and RefHigh is trimmed; for example, "3.5" and " 5.0 " give "3.5-5.0",
        /// and null with "5" gives "-5".
        /// </summary>
        public string NormalRange
        {
            get
            {
                string range = "";
                if (string.IsNullOrEmpty(this.RefLow) && string.IsNullOrEmpty(this.RefHigh))
                {
                    range = "";
                }
                else
                {
                    range = (string.IsNullOrWhiteSpace(this.RefLow) ? "" : this.RefLow) + "-" + (string.IsNullOrEmpty(this.RefHigh) ? "" : this.RefHigh.Trim());
                }

                return range;
            }
        }
        public virtual string RefHigh {
            get;
            set;
        }
        /// <summary>
        /// The C and M limit pairs are stored only, since NormalRange uses RefLow and RefHigh
        /// alone.
        /// </summary>
        public virtual string RefCLow {
            get;
            set;
        }
        public virtual string RefCHigh {
            get;
            set;
        }
        public virtual string RefMLow {
            get;
            set;
        }
        public virtual string RefMHigh {
            get;
            set;
        }
        public virtual Nullable<bool> CriticalTest {
            get;
            set;
        }
        [DataMember]
        public virtual string AppliedQCAnalyteRangeLimit {
            get;
            set;
        }

        public virtual string BackendStatus
        {
            get;
            set;
        }
        private AnalyteDO _analyte;
        private TestRecordDO _testRecord;
        private System.Collections.Generic.ICollection<TestItemFlagDO> _testItemFlags;
        private System.Collections.Generic.ICollection<TestItemImageDO> _testItemImages;
        private System.Collections.Generic.ICollection<TestItemReplicaDO> _testItemReplicas;
        private System.Collections.Generic.ICollection<TestItemNoteDO> _testItemNotes;
        [DataMember]
        public virtual AnalyteDO Analyte
        {
            get
            {
                return _analyte;
            }
            set
            {
                if (!object.ReferenceEquals(_analyte, value))
                {
                    _analyte = value;
                }
            }

        }

        /// <summary>
        /// XmlIgnore keeps the parent record out of XmlSerializer output, and because it has no
        /// DataMember it is also left out under DataContractSerializer.
        /// </summary>
        [XmlIgnore]
        public virtual TestRecordDO TestRecord
        {
            get
            {
                return _testRecord;
            }
            set
            {
                if (!object.ReferenceEquals(_testRecord, value))
                {
                    _testRecord = value;
                }
            }

        }

        /// <summary>
        /// The getter returns the stored collection itself, and nothing here creates it, so it is
        /// null until assigned.
        /// </summary>
        [DataMember]
        public virtual System.Collections.Generic.ICollection<TestItemFlagDO> TestItemFlags
        {
            get
            {
                return _testItemFlags;
            }
            set
            {
                if (!object.ReferenceEquals(_testItemFlags, value))
                {
                    _testItemFlags = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<TestItemImageDO> TestItemImages
        {
            get
            {
                return _testItemImages;
            }
            set
            {
                if (!object.ReferenceEquals(_testItemImages, value))
                {
                    _testItemImages = value;
                }
            }

        }
        public virtual System.Collections.Generic.ICollection<TestItemReplicaDO> TestItemReplicas
        {
            get
            {
                return _testItemReplicas;
            }
            set
            {
                if (!object.ReferenceEquals(_testItemReplicas, value))
                {
                    _testItemReplicas = value;
                }
            }

        }

        [DataMember]
        public virtual System.Collections.Generic.ICollection<TestItemNoteDO> TestItemNotes
        {
            get
            {
                return _testItemNotes;
            }
            set
            {
                if (!object.ReferenceEquals(_testItemNotes, value))
                {
                    _testItemNotes = value;
                }
            }

        }

        /// <summary>
        /// IntQCL1Status through IntQCL3Status and Notes are free text stored as given.
        /// </summary>
        public virtual string IntQCL1Status { get; set; }

        public virtual string IntQCL2Status { get; set; }

        public virtual string IntQCL3Status { get; set; }

        public virtual string Notes { get; set; }
    }

}

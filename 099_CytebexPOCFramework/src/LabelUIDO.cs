/*
 * Describes a label UI by type, text and creation time, and holds collections for its style links,
 * test record links, test records and operators.
 */
using System;
using System.Collections.Generic;

namespace Cytebex.POC.Framework
{
    public class LabelUIDO : BaseDO
    {
        /// <summary>
        /// All four collections start null, so a caller reads null, not an empty collection, until
        /// one is assigned.
        /// </summary>
        private ICollection<LabelUIByLabelStyleDO> _labelUIByLabelStyles;
        private ICollection<TestRecordByLabelUIDO> _testRecordByLabelUIs;
        private ICollection<TestRecordDO> _testRecords;

        private ICollection<OperatorDO> _torreLixOperators;
        
        public virtual string Type
        {
            get;
            set;
        }

        public virtual string Text
        {
            get;
            set;
        }

        /// <summary>
        /// CreateTime is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
        /// than null.
        /// </summary>
        public virtual DateTime CreateTime
        {
            get;
            set;
        }

      

        /// <summary>
        /// Each collection setter stores the new reference only when it differs from the current
        /// one; assigning the same collection again has no effect.
        /// </summary>
        public virtual ICollection<LabelUIByLabelStyleDO> LabelUIByLabelStyles
        {
            get
            {
                return _labelUIByLabelStyles;
            }

            set
            {
                if (!Object.ReferenceEquals(_labelUIByLabelStyles, value))
                {
                    _labelUIByLabelStyles = value;
                }
            }
        }

        /// <summary>
        /// TestRecords holds records directly, while TestRecordByLabelUIs holds the link objects;
        /// the class keeps the two separate and does not sync them.
        /// </summary>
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

        public virtual ICollection<TestRecordDO> TestRecords
        {
            get
            {
                return _testRecords;
            }

            set
            {
                if (!Object.ReferenceEquals(_testRecords, value))
                {
                    _testRecords = value;
                }
            }
        }

        /// <summary>
        /// TORRELIXOperators is backed by _torreLixOperators. The property name and the field name
        /// differ.
        /// </summary>
        public virtual ICollection<OperatorDO> TORRELIXOperators
        {
            get
            {
                return _torreLixOperators;
            }

            set
            {
                if (!Object.ReferenceEquals(_torreLixOperators, value))
                {
                    _torreLixOperators = value;
                }
            }
        }
    }
}

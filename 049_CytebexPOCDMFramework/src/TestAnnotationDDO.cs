/*
 * One annotation on a test record: its text and code, whether it is shown on the device result
 * screen, its source and type, whether a device or an operator entered it, the input phase, and
 * who wrote it and when.
 */
using System;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework 
{
    /// <summary>
    /// All members are virtual with no validation. Source is a free string beside the FromDevice
    /// bool, and the two are never cross-checked. CreateTime is not nullable and reads
    /// DateTimeOffset.MinValue when unset.
    /// </summary>
    public class TestAnnotationDDO:BaseDO
    {
        /// <summary>
        /// Links the annotation to its test record by key only. It reads 0 when unset, and nothing
        /// here checks that the record exists.
        /// </summary>
        public virtual long TestRecordPKID { get; set; }

        ///<summary>
        /// The text label
        ///</summary>
        public virtual string Value { get; set; }

        ///<summary>
        /// The code to description
        ///</summary>
        public virtual string Code { get; set; }

        ///<summary>
        /// Indicate if this comment should be displayed at the device ANALYTE Result screen.
        ///</summary>
        public virtual bool Chartable { get; set; }

        ///<summary>
        /// Indicate if this item was from SYSTEM or USER.
        ///</summary>
        public virtual string Source { get; set; }

        ///<summary>
        /// The type of this annotation
        ///</summary>
        public virtual string Type { get; set; }

        ///<summary>
        /// Indicate if that was input to DM by Instrument or operator.
        ///</summary>
        public virtual bool FromDevice { get; set; }

        ///<summary>
        /// The phase from the operator modifies this comment.
        ///</summary>
        public virtual string InputPhase { get; set; }

        ///<summary>
        /// Indicate who commentates this comment.
        ///</summary>
        public virtual string CommentatorName { get; set; }

        ///<summary>
        /// Indicate who when this comment was created.
        ///</summary>
        public virtual DateTimeOffset CreateTime { get; set; }
    }
}

/*
 * Holds a canned comment text with its sort order, keyed by device model, test type, language and
 * optional cartridge type, plus timestamps and a CUDCode.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class MeterCannedCommentDO : BaseDO
    {
        public MeterCannedCommentDO() { }

        public virtual string Text { get; set; }

        public virtual int SortOrder { get; set; }

        public virtual long DeviceModelPKID { get; set; }

        public virtual long TestTypePKID { get; set; }

        public virtual long LanguagePKID { get; set; }

        /// <summary>
        /// Only this key is nullable; the other keys default to 0.
        /// </summary>
        public virtual long? CartridgeTypePKID { get; set; }
        
        public virtual DateTimeOffset? CreateTime { get; set; }
       
        public virtual DateTimeOffset? UpdateTime { get; set; }

        public virtual Int16? CUDCode { get; set; }

    }
}

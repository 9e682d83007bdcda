/*
 * Data object holding raw result text, a byte status and a serial number for one staging row.
 */
using System;

namespace Cytebex.POC.Framework
{
    public class TestRecordStagingDO : BaseDO
    {
        #region Properties

        public string ResultData { get; set; }

        public Byte Status { get; set; }
         
        public virtual string SerialNum { get; set; }
        #endregion
    }
}

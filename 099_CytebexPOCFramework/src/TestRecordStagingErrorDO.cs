/*
 * Data object holding raw result text and a serial number together with an error description
 * string.
 */
namespace Cytebex.POC.Framework
{
    public class TestRecordStagingErrorDO : BaseDO
    {
        #region Properties

        public string ResultData { get; set; }

        public virtual string SerialNum { get; set; }

        public string ErrorDescription { get; set; }
        #endregion
    }
}

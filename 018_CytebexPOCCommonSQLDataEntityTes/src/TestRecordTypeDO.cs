namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// The test type names a test record is of (APOCTestType.Name).
    /// </summary>
    public class TestRecordTypeDO
    {
        public const string PATIENT = "PATIENT";
        public const string CONTROL = "CONTROL";
    }
}

namespace Cytebex.POC.DM.MeterCOM.Common
{
    /// <summary>
    /// Device model names of the MeterCOM meters, as the DeviceModel table names them.
    /// </summary>
    public static class DeviceModelName
    {
        public const string PEGASUS = MeterCOMConstants.InstType_Pegasus;
        public const string GEMINI = MeterCOMConstants.InstType_Gemini;
    }

    /// <summary>
    /// Result test type codes; "E" results are stored as failed records.
    /// </summary>
    public static class TestTypeCode
    {
        public const string ERROR = MeterCOMConstants.TestType_QualityCheckCode;
    }

    /// <summary>
    /// Range qualification of a result; NORMAL carries no range flag.
    /// </summary>
    public static class MacRangeQualificationCode
    {
        public const char NORMAL = MeterCOMConstants.Flag_None;
    }

    /// <summary>
    /// WSResponseDTO.ResponseStatus: 0 is success.
    /// </summary>
    public enum ResponseStatus
    {
        Ok = 0
    }

    /// <summary>
    /// ResultAckDTO.Status of a result the DM accepted.
    /// </summary>
    public enum ResultAckType
    {
        OK = 0
    }

    /// <summary>
    /// Change codes of the operator, operator-location and certificate rows read for the download:
    /// 1 a new row, 2 a changed one, 3 a deleted one.
    /// </summary>
    public static class CUDConstant
    {
        public const int CUD_NEW = 1;
        public const int CUD_UPD = 2;
        public const int CUD_DEL = 3;
    }

    /// <summary>
    /// Change code of a patient ADT row: created, updated, deleted, or deleted under the ID cut at
    /// its first '_'.
    /// </summary>
    public enum PatientCUD
    {
        C = 1,
        U = 2,
        D = 3,
        A = 4
    }
}

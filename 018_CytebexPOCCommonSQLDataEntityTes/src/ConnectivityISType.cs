namespace Cytebex.POC.Common.SQLDataEntity.Test
{
    /// <summary>
    /// The information system types a connectivity's ISType holds, by their stored names.
    /// </summary>
    public enum ConnectivityISType
    {
        LIS
    }
}

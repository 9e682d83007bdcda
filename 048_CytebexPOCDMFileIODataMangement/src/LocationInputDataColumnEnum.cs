namespace Cytebex.POC.DM.FileIODataMangement
{
    /// <summary>
    /// Columns of a location upload row, as ExcelLocationLoader reads them.
    /// </summary>
    public enum LocationInputDataColumnEnum
    {
        Facility = 0,
        Department = 1
    }
}

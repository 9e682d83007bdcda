namespace Cytebex.POC.DM.OperatorManagement
{
    /// <summary>
    /// One row of the operator grid data (DataStr.rows).
    /// </summary>
    public class Cell
    {
    }
}

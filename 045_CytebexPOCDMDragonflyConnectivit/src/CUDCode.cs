namespace Cytebex.POC.DM.DragonflyConnectivity
{
    /// <summary>
    /// The change codes the operator, certification and patient download rows carry: 1 a new
    /// row, 2 a changed one, 3 a deleted one.
    /// </summary>
    public enum CUDCode
    {
        INSERT = 1,
        UPDATE = 2,
        DELETE = 3
    }
}

namespace Cytebex.POC.DM.InventoryManagement
{
    /// <summary>
    /// The contract of InventoryMgr. Its callers create InventoryMgr itself, so it names no members.
    /// </summary>
    public interface IInventoryMgr
    {
    }
}

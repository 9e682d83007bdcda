namespace Cytebex.POC.Framework
{
    /// <summary>
    /// DataObject for the UniqueNumber data object.
    /// </summary>
    public partial class UniqueNumberDO
        : BaseDO
    {
    }
}

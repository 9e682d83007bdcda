namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Declares no members, so it carries exactly ConfigCategoryValueDDO's properties under its own
    /// type name.
    /// </summary>
    public class DeviceModelConfigItemDefaultDDO : ConfigCategoryValueDDO
    {
    }
}

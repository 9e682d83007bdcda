using Cytebex.POC.Framework;

namespace Cytebex.POC.Common.Utilities.Serialization
{
    /// <summary>
    /// The name the callers of Cytebex.POC.Common.Utilities.Serialization use for the framework's
    /// XML serializer: SerializeToString and SerializeFromString are CommonXmlSerializer's.
    /// </summary>
    public class Serializer : CommonXmlSerializer
    {
    }
}

using System.Xml.Serialization;
using Cytebex.POC.Common.Utilities;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// Empty internal class with no members.
    /// </summary>
    class ObjectUtil
    {

    }
}

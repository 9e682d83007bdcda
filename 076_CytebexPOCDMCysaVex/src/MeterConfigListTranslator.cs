/*
 * Declares an empty public translator class that has no members.
 */
using System.Xml.Serialization;
using Cytebex.POC.Common.POCT1BaseConnector;
using Cytebex.POC.Framework;

namespace Cytebex.POC.DM.CysaVex
{
    public class MeterConfigListTranslator
    {
    }
}

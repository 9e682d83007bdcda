/*
 * Declares a public class MeterCOMConnectivity that has no members.
 */
using Cytebex.POC.Framework;

namespace DM.MeterCOMConnectivity
{
    public class MeterCOMConnectivity
    {
    }
}

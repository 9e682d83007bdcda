/*
 * Declares an empty internal class that has no members and no base type.
 */
using Cytebex.POC.DM.Framework;

namespace Cytebex.POC.DM.SQLDataAcess.ADOSearchLight
{
    class DownwardOperatorIFilterRouter
    {
    }
}

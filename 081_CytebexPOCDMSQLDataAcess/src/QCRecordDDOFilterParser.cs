/*
 * Declares an empty public class with no members.
 */
namespace Cytebex.POC.DM.SQLDataAcess
{
    public class QCRecordDDOFilterParser
    {
    }

}

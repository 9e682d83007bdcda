/*
 * Declares an empty public class with no members or behavior.
 */
namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public class RecordPlayback
    {
    }
}

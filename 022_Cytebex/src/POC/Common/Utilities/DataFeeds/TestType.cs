/*
 * Four test kinds with explicit values 0 to 3, Unknown last.
 */
namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public enum TestType
    {
        DELiveTest = 0,
        DEPlayback = 1,
        VHxTest = 2,
        Unknown = 3
    }
}

/*
 * Carries one notification: which test, whether it succeeded, and its result and error text.
 */
namespace Cytebex.POC.Common.Utilities.DataFeeds
{
    public class AutomateResult
    {
        public TestType Test { get; set; }
        public bool Success { get; set; }

        public string ResultText { get; set; }

        public string ErrorText { get; set; }
    }
}

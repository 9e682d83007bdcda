/*
 * Holds a pair of strings, a text and its result.
 */
namespace Cytebex.POC.Common.Utilities.DataFeeds.Models
{
    public class ProcessData
    {
        public string Text { get; set; }

        public string Result { get; set; }
    }
}

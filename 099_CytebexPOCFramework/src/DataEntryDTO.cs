/*
 * Carries one prompt with its entered content and content ID; the form DTO beside it declares no
 * members.
 */
using static Cytebex.POC.Framework.POCT1ValueConstants;
namespace Cytebex.POC.Framework
{
    public class EntryContentDTO
    {
        public string Prompt { get; set; }
        public string Content { get; set; }
        public string ContentID { get; set; }
    }
    internal class DataEntryFormDTO
    {
    }
}

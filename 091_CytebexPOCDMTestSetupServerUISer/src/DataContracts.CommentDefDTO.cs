/*
 * Holds one comment text with an active flag; both constructors make it active unless told
 * otherwise.
 */
namespace Cytebex.POC.DM.TestSetupServerUIService
{
    public class CommentDefDTO
    {
        public string Comment { get; set; }
        public bool Active { get; set; }

        public CommentDefDTO()
        {
            Comment = string.Empty;
            Active = true;
        }

        public CommentDefDTO(string comment, bool active = true)
        {
            Comment = comment;
            Active = active;
        }
    }

   
}

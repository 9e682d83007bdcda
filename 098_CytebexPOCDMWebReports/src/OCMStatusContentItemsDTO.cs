/*
 * One competency criterion line shared by current and history content: name, description, source,
 * time, status, super user and source comment.
 */
namespace Cytebex.POC.DM.WebReports
{
    public class OCMStatusContentItemsDTO
    {
        public string CriteriaName { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
        public string Time { get; set; }
        public string Status { get; set; }
        public string SuperUser { get; set; }
        public string CommentFromSource { get; set; }
    }
}

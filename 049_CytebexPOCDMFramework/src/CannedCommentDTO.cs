namespace Cytebex.POC.DM.Framework
{
    /// <summary>
    /// A stock comment that can be picked from a list.
    /// </summary>
    public class CannedCommentDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
        // if not set, the UI would generat text by using Description
        public string Description { get; set; }
    }
}
